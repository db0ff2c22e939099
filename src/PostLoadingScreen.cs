/*
 * Settings for a post-processing loading-screen effect rendered after the stack, holding an
 * optional texture and a tint color that defaults to black.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(PostLoadingScreenRenderer), PostProcessEvent.AfterStack, "Loading Screen", true)]
public sealed class PostLoadingScreen : PostProcessEffectSettings
{
    public TextureParameter texture = new TextureParameter {value = null};
    public ColorParameter color = new ColorParameter { value = Color.black };
}
