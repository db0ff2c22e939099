// Stands in for Unity's post-processing stack; the blit prints what it would draw.
using System;

namespace UnityEngine.Rendering.PostProcessing;

public enum PostProcessEvent
{
    AfterStack
}

public sealed class PostProcessAttribute : Attribute
{
    public readonly Type renderer;

    public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView) { this.renderer = renderer; }
}

public class PostProcessEffectSettings
{
}

public class ParameterOverride<T>
{
    public T value;

    public static implicit operator T(ParameterOverride<T> parameter) { return parameter.value; }
}

public class TextureParameter : ParameterOverride<Texture>
{
}

public class ColorParameter : ParameterOverride<Color>
{
}

public abstract class PostProcessEffectRenderer<T>
{
    public T settings;

    public abstract void Render(PostProcessRenderContext context);
}

public class PostProcessRenderContext
{
    public PropertySheetFactory propertySheets = new();
    public CommandBuffer command = new();
    public int source, destination;
}

public class PropertySheetFactory
{
    /// <summary>
    /// Each call builds a fresh sheet with empty properties here, while the post-processing stack
    /// caches one sheet per shader.
    /// </summary>
    public PropertySheet Get(Shader shader) { return new PropertySheet { shader = shader }; }
}

public class PropertySheet
{
    internal Shader shader;
    public MaterialPropertyBlock properties = new();
}

public class CommandBuffer
{
    public void BlitFullscreenTriangle(int source, int destination, PropertySheet sheet, int pass)
    {
        Console.WriteLine($"draw {sheet.shader.name} pass {pass}: {string.Join(" ", sheet.properties.values)}");
    }
}
