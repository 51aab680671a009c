/*
 * Same construction as ColorComplementEffect but loads ColorComplementA.ps. It keeps its own
 * static shader and its own frozen instance, exposed through TheEffect.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Foundation.Effects {
	public class ColorComplementEffectA : ShaderEffect {
    /// <summary>
    /// Register 0 carries the implicit input, the rendered element the effect is attached to.
    /// </summary>
    public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ColorComplementEffectA), 0);

    private static readonly PixelShader Shader = new PixelShader() { UriSource = new Uri(@"pack://application:,,,/Foundation;component/EffectShaders/ColorComplementA.ps") };
    private static ShaderEffect _cachedEffect;

    public ColorComplementEffectA() {
      PixelShader = Shader;
      // Sends the initial Input value to the shader sampler.
      UpdateShaderValue(InputProperty);
    }

    public Brush Input {
      get { return (Brush)this.GetValue(InputProperty); }
      set { this.SetValue(InputProperty, value); }
    }

    public static ShaderEffect TheEffect {
      get {
        // Created and frozen on the first read, then reused by every later caller.
        if (_cachedEffect == null) {
          _cachedEffect = new ColorComplementEffectA();
          _cachedEffect.Freeze();
        }
        return _cachedEffect;
      }
    }
  }
}
