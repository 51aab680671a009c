/*
 * Converts stored metric values to and from the user's chosen units. UnitConverter scales by a
 * fixed factor whenever IUnits.IsImperial is set, and the labelled variant also picks the matching
 * unit text. TemperatureConverter applies the Fahrenheit formula instead of a factor.
 */
using LACUtilities;
using System;

namespace LACModel {
	public class UnitConverter : IUnitConverter {
		private float ImperialFactor;
		protected IUnits units;

		/// <summary>
		/// IsImperial is read on every call, so a change in the units setting takes effect without
		/// rebuilding the converter. For example, with a factor of 3.28, a value of 10 shows as
		/// 32.8.
		/// </summary>
		public float ToUserFactor { get { return (!units.IsImperial) ? 1.0f : ImperialFactor; } }

		public UnitConverter(float factor, IUnits units) {
			ImperialFactor = factor;
			this.units = units;
		}

		public float MetricToImperial(float source) {
			return source * ImperialFactor;
		}

		public float ImperialToMetric(float source) {
			return source / ImperialFactor;
		}

		public float ToUserUnits(float source) {
			return source * ToUserFactor;
		}

		public float FromUserUnits(float source) {
			return source / ToUserFactor;
		}
	}

	public class UnitConverterWithLabel : UnitConverter, IUnitConverterWithLabel {
		private string metricLabel;
		private string imperialLabel;

		/// <summary>
		/// The label follows the same IsImperial switch as ToUserFactor, so the number and its
		/// label always agree.
		/// </summary>
		public string UnitsLabel { get { return (!units.IsImperial) ? metricLabel : imperialLabel; } }
		public UnitConverterWithLabel(float factor, IUnits units, string metricLabel, string imperialLabel) : base(factor, units) {
			this.imperialLabel = imperialLabel;
			this.metricLabel = metricLabel;
		}
	}

	public class TemperatureConverter : IUnitConverterWithLabel {
		public IUnits units;

		public string UnitsLabel { get; } = OptionsModel.DegreeSymbol;

		public TemperatureConverter(IUnits units) {
			this.units = units;
		}

		public float ToUserUnits(float source) {
			return ToUserUnits(units.IsImperial, source);
		}

		public float FromUserUnits(float source) {
			return FromUserUnits(units.IsImperial, source);
		}

		/// <summary>
		/// Math.Round applies in both branches, so metric values are also rounded to whole degrees.
		/// For example, 37 becomes 98.6 and then 99, and a metric 20.3 becomes 20.
		/// </summary>
		public static float ToUserUnits(bool isImperial, float source) {
			return (float)Math.Round(isImperial ? ((source * 9.0f / 5.0f) + 32.0f) : source);
		}

		/// <summary>
		/// This direction does not round, so 99 comes back as about 37.22 rather than 37.
		/// </summary>
		public static float FromUserUnits(bool isImperial, float source) {
			return isImperial ? ((source - 32) * 5.0f / 9.0f) : source;
		}
	}
}
