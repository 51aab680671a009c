/*
 * Defines a WPF ShaderEffect that runs the pixel shader compiled into the Foundation assembly at
 * EffectShaders/ColorComplement.ps over the element's rendered output. All instances share one
 * static PixelShader. TheEffect lazily builds a single frozen instance so callers can reuse it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Foundation.Effects {
	public class ColorComplementEffect : ShaderEffect {
    /// <summary>
    /// Sampler register 0 receives the implicit input, which is the visual the effect is applied
    /// to.
    /// </summary>
    public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ColorComplementEffect), 0);

    private static readonly PixelShader Shader = new PixelShader() { UriSource = new Uri(@"pack://application:,,,/Foundation;component/EffectShaders/ColorComplement.ps") };
    private static ShaderEffect _cachedEffect;

    public ColorComplementEffect() {
      PixelShader = Shader;
      // Pushes the current Input value into the shader so the sampler is bound from the start.
      UpdateShaderValue(InputProperty);
    }

    public Brush Input {
      get { return (Brush)this.GetValue(InputProperty); }
      set { this.SetValue(InputProperty, value); }
    }

    public static ShaderEffect TheEffect {
      get {
        // The instance is created on the first read and returned on every later read.
        if (_cachedEffect == null) {
          _cachedEffect = new ColorComplementEffect();
          // A frozen effect cannot be modified and can be shared across many elements.
          _cachedEffect.Freeze();
        }
        return _cachedEffect;
      }
    }
  }
}
