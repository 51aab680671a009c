/*
 * Builds equalizer band groups for one amplifier channel from a device node's stored filter
 * parameters. Both public builders first collect the optional filter and post-filter bypass
 * monitor parameters, then turn each filter parameter set into a numbered band through a shared
 * helper that wraps every present parameter in a state variable item tagged with a fixed nub ID.
 * The normal builder also appends an array size compensation band, built the same way from
 * separate compensation fields, unless the device's class ID is in the DPDA set. Calibration bands
 * come from calibration filter parameters and never get a compensation band.
 */
using System;
using System.Linq;
using TELTANEX.VALRIBEX.Storage;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Utilities;
namespace TELTANEX.VALRIBEX.Controls
{
    public class PMAmplifierSVTable
    {

        public static BandGroup GetBandsForChannel(TELTANEX.VALRIBEX.Storage.Node device, int chNum)
        {
            BandGroup result = new BandGroup();
            // A bypass parameter the device lacks comes back null and is simply not added, so
            // BypassParameters may hold zero, one or two entries.
            var filterBypass = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IsFilterBypassed);
            if (filterBypass != null)
            {
                result.BypassParameters.Add(filterBypass);
            }
            var postFilterBypass = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IsPostFilterBypassed);
            if (postFilterBypass != null)
            {
                result.BypassParameters.Add(postFilterBypass);
            }

            int filterCount = PMAmplifierSVTableBasic.GetFilterParamsCount(device, chNum);
            for (int i = 0; i < filterCount; i++)
            {
                // Band numbers are one-based: filter index 0 becomes band 1.
                int filterNumber = i + 1;
                var band = new EqBand( filterNumber);
                // Only the first band carries the DPDA flag, and the flag is lost if that slot's
                // filter turns out to be null.
                if (i == 0) band.ASCforDPDA = TeltaNexApplication.DPDAClassIDs.Contains(device.ClassID);
                PMAmplifierSVTableBasic.FilterParams filter = PMAmplifierSVTableBasic.GetFilterParams(device, chNum, i);
                // Empty filter slots are skipped without renumbering, so with filter index 1
                // missing the group holds bands 1 and 3.
                if (filter != null)
                {
                    ExpandFilterParameters(band, filter);
                    result.Add(band);
                }
            }
            if (!TeltaNexApplication.DPDAClassIDs.Contains(device.ClassID))
            {
                // The compensation band is given filterCount as its number and is marked
                // IsArraySizeComp by GetASCBand.
                var asc = GetASCBand(device, chNum, filterCount);
                result.Add(asc);

            }
            return result;
        }

        public static BandGroup GetCalibratoinBandsForChannel(TELTANEX.VALRIBEX.Storage.Node device, int chNum)
        {
            BandGroup result = new BandGroup();
            var filterBypass = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IsFilterBypassed);
            if (filterBypass != null)
            {
                result.BypassParameters.Add(filterBypass);
            }
            var postFilterBypass = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IsPostFilterBypassed);
            if (postFilterBypass != null)
            {
                result.BypassParameters.Add(postFilterBypass);
            }

            // The count and the lookups here use the calibration variants, so this group can
            // differ in size from the one built by GetBandsForChannel.
            int filterCount = PMAmplifierSVTableBasic.GetCalibrationFilterParamsCount(device,chNum);
            for (int i = 0; i < filterCount; i++)
            {
                int filterNumber = i + 1;
                var band = new EqBand(filterNumber);
               
                // The loop index is cast to CalibrateArrayCurves, so slots are read in the enum's
                // numeric order from 0 to the count minus one.
                PMAmplifierSVTableBasic.FilterParams filter = PMAmplifierSVTableBasic.GetCalibrationFilterParams(device, chNum, (CalibrateArrayCurves)i);
                if (filter != null)
                {
                    ExpandFilterParameters(band, filter);
                    result.Add(band);
                }
            }
            return result;
        }

        /// <summary>
        /// Fixed nub IDs tie each parameter to its control: enable 1, frequency 2, gain 3, Q 4,
        /// slope 5, type 6. Any null field leaves that band slot as it was.
        /// </summary>
        private static void ExpandFilterParameters(EqBand band, PMAmplifierSVTableBasic.FilterParams filter)
        {
            if (filter.Enable != null)
            {
                band.Parameters._ActiveSVI = new StateVariableItem(filter.Enable) { NubID = 1};
            }
            if (filter.Frequency != null)
            {
                band.Parameters._FrequencySVI = new StateVariableItem(filter.Frequency) { NubID = 2 };
            }
            if (filter.Q != null)
            {
                band.Parameters._QSVI = new StateVariableItem(filter.Q) { NubID = 4 };
            }
            if (filter.Slope != null)
            {
                band.Parameters._SlopeSVI = new StateVariableItem(filter.Slope) { NubID = 5 };
            }
            if (filter.Gain != null)
            {
                // Gain and type are also passed to the band's own setters besides being wrapped in
                // a state variable item.
                band.Parameters._GainSVI = new StateVariableItem( filter.Gain) { NubID = 3 };
                band.SetGainParameter(filter.Gain);
            }
            if (filter.Type != null)
            {
                band.Parameters._FilterTypeSVI = new StateVariableItem(filter.Type) { NubID = 6 };
                band.SetFilterTypeParameter(filter.Type);
            }
        }

        public static EqBand GetASCBand(TELTANEX.VALRIBEX.Storage.Node device, int chNum, int bandNum)
        {
            EqBand result = new EqBand(bandNum);
            result.IsArraySizeComp = true;
            // The returned object is used without a null check, so the lookup must return one;
            // only its individual fields may be null.
            PMAmplifierSVTableBasic.ArrayCompensationParams asc = PMAmplifierSVTableBasic.GetArrayCompensationParams(device, chNum);
            if (asc.Bypass != null)
            {
                // The compensation bypass fills the same active slot, nub 1, that a filter's
                // Enable uses, and only the first set of frequency, Q, slope, gain and type fields
                // is read.
                result.Parameters._ActiveSVI = new StateVariableItem(asc.Bypass) { NubID = 1 };
            }
            if (asc.Frequency1 != null)
            {
                result.Parameters._FrequencySVI = new StateVariableItem(asc.Frequency1) { NubID = 2 };
            }
            if (asc.Q1 != null)
            {
                result.Parameters._QSVI = new StateVariableItem(asc.Q1) { NubID = 4 };
            }
            if (asc.Slope1 != null)
            {
                result.Parameters._SlopeSVI = new StateVariableItem(asc.Slope1) { NubID = 5 };
            }
            if (asc.Gain1 != null)
            {
                result.Parameters._GainSVI = new StateVariableItem(asc.Gain1) { NubID = 3 };
                result.SetGainParameter(asc.Gain1);
            }
            if (asc.Type1 != null)
            {
                result.Parameters._FilterTypeSVI = new StateVariableItem(asc.Type1) { NubID = 6 };
                result.SetFilterTypeParameter(asc.Type1);
            }
            return result;
        }

    }
}
