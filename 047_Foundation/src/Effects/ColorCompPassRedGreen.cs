/*
 * Wraps a WPF pixel shader, loaded once from a resource in the Foundation assembly, as a
 * ShaderEffect whose one Input brush feeds sampler register 0. Callers can create instances or use
 * TheEffect, which lazily builds one instance and freezes it for reuse.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace Foundation.Effects
{
    public class ColorCompPassRedGreen : ShaderEffect
    {
        public ColorCompPassRedGreen()
        {
            PixelShader = Shader;
            // Pushes Input's current value to the shader so the sampler is set before first
            // render.
            UpdateShaderValue(InputProperty);
        }

        private static readonly PixelShader Shader = new PixelShader() { UriSource = new Uri(@"pack://application:,,,/Foundation;component/EffectShaders/ColorCompPassRedGreen.ps") };

        public static readonly DependencyProperty InputProperty =
             RegisterPixelShaderSamplerProperty("Input", typeof(Foundation.Effects.ColorCompPassRedGreen), 0);

        private static ShaderEffect _cachedEffect = null;

        public static ShaderEffect TheEffect
        {
            get
            {
                if (_cachedEffect == null)
                {
                    _cachedEffect = new ColorCompPassRedGreen();
                    // Freezing makes the cached instance read-only, so one object can be applied
                    // in many places.
                    _cachedEffect.Freeze();
                }

                return _cachedEffect;
            }
        }

        public System.Windows.Media.Brush Input
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(InputProperty);
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }
    }
}
