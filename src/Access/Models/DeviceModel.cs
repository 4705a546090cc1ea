/*
 * One device model entry read from a JSON object, with three numeric coefficients, and a score of
 * how closely it matches a device. The score moves through OS prefix, hardware prefix, exact model
 * and exact OS version in that order, and stops at the first field that does not match. The
 * parameterless MatchScore computes the score once against Device.Info and caches it.
 */
using System;
using System.Globalization;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
    public class DeviceModel
    {
		public const string BUILD_NUMBER_KEY = "build_number";
		public const string COEFFICIENT1_KEY = "coefficient1";
		public const string COEFFICIENT2_KEY = "coefficient2";
		public const string COEFFICIENT3_KEY = "coefficient3";
		public const string DEFAULT_KEY = "default";
		public const string MANUFACTURER_KEY = "manufacturer";
		public const string MODEL_KEY = "model";
		public const string MODELS_KEY = "models";
		public const string OS_KEY = "os";
		public const string VERSION_KEY = "version";
		public string BuildNumber { get; private set; }

		public double Coefficient1 { get; private set; }

		public double Coefficient2 { get; private set; }

		public double Coefficient3 { get; private set; }

		public bool Default { get; private set; }

		public string Manufacturer { get; private set; }

		public string Model { get; private set; }

		public string OS { get; private set; }

		public string Version { get; private set; }

		/// <summary>
		/// -1 means "not computed yet"; real scores run from 0 to 4.
		/// </summary>
		private int iMatchScore = -1;

		public DeviceModel(JSONObject jObject)
		{
			// A missing key gives 0. The invariant culture makes a value such as "1.5" convert the
			// same way whatever the device locale is.
			Coefficient1 = Convert.ToDouble(jObject.Get(COEFFICIENT1_KEY, 0), CultureInfo.InvariantCulture);
			Coefficient2 = Convert.ToDouble(jObject.Get(COEFFICIENT2_KEY, 0), CultureInfo.InvariantCulture);
			Coefficient3 = Convert.ToDouble(jObject.Get(COEFFICIENT3_KEY, 0), CultureInfo.InvariantCulture);
			Version = jObject.GetString(VERSION_KEY);
			BuildNumber = jObject.GetString(BUILD_NUMBER_KEY);
			Model = jObject.GetString(MODEL_KEY);
			Manufacturer = jObject.GetString(MANUFACTURER_KEY);
			OS = jObject.GetString(OS_KEY);
			Default = jObject.GetBoolean(DEFAULT_KEY, false);
		}

		public int MatchScore()
		{
			// Device.Info is read only on the first call, so later changes to it do not affect the
			// cached score.
			if (iMatchScore == -1)
			{
				iMatchScore = MatchScore(Device.Info);
			}

			return iMatchScore;
		}

		public int MatchScore(Cyteno.Core.Services.DeviceInfo deviceInfo)
		{
			var score = 0;
			// This is a case-insensitive prefix test: OS "ios" matches an OSName of "iOS". An
			// empty OS matches any name.
			if (deviceInfo.OSName.StartsWith(OS, StringComparison.OrdinalIgnoreCase))
			{
				score = 1;
			}

			// Each step needs the previous one. An entry that matches OS and manufacturer but not
			// the model scores 2, even if the version also matches.
			if (score == 1 && deviceInfo.Hardware.StartsWith(Manufacturer, StringComparison.OrdinalIgnoreCase))
			{
				score = 2;
			}

			if (score == 2 && deviceInfo.Model.Equals(Model, StringComparison.OrdinalIgnoreCase))
			{
				score = 3;
			}

			if (score == 3 && deviceInfo.OSVersion.Equals(Version, StringComparison.OrdinalIgnoreCase))
			{
				score = 4;
			}

			return score;
		}
	}
}
