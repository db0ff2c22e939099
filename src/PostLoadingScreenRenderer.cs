/*
 * Renders the loading-screen effect by blitting source to destination as a full-screen triangle
 * through the Hidden/LoadingScreen shader.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public sealed class PostLoadingScreenRenderer : PostProcessEffectRenderer<PostLoadingScreen>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/LoadingScreen"));
        // Without a texture, _Texture is left unset and only the color is passed.
        if (settings.texture.value != null)
        {
            sheet.properties.SetTexture("_Texture", settings.texture);
        }
        sheet.properties.SetColor("_Color", settings.color);

        context.command.BlitFullscreenTriangle(context.source, context.destination, sheet, 0);
    }
}
