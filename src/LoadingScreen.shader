Shader "Hidden/LoadingScreen"
{
    Properties
    {
        _Texture ("Texture", 2D) = "white" {}
    }

    HLSLINCLUDE
        #include "Packages/com.unity.postprocessing/PostProcessing/Shaders/StdLib.hlsl"

        TEXTURE2D_SAMPLER2D(_MainTex, sampler_MainTex);
        TEXTURE2D_SAMPLER2D(_Texture, sampler_Texture);
        float4 _Color;
        float _LoadingScreenProgress;
        float _LoadingScreenDirection;

        float4 Frag(VaryingsDefault i) : SV_Target
        {
            // Direction 1 wipes in from the left edge, 0 from the right.
            float x = lerp(1.0 - i.texcoord.x, i.texcoord.x, _LoadingScreenDirection);
            float4 cover = SAMPLE_TEXTURE2D(_Texture, sampler_Texture, i.texcoord) * _Color;
            return x < _LoadingScreenProgress ? cover : SAMPLE_TEXTURE2D(_MainTex, sampler_MainTex, i.texcoord);
        }
    ENDHLSL

    SubShader
    {
        Cull Off ZWrite Off ZTest Always

        Pass
        {
            HLSLPROGRAM
                #pragma vertex VertDefault
                #pragma fragment Frag
            ENDHLSL
        }
    }
}
