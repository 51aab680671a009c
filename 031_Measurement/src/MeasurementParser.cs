using Foundation;
using Foundation.Interfaces;
using System;
using System.Linq;

namespace Measurement
{
    /// <summary>
    /// Base parser for status lines; _numLines records the minimum line count of each subtype, but
    /// ParseData here never checks it.
    /// </summary>
    public abstract class MeasurementStatus : IMeasData
    {
        #region Protected Data Members
        protected int _numLines;
        #endregion

        #region C'tor
        public MeasurementStatus()
        {
            //--------------------------------------------------
            // Any combination of Live or Averag "Source.Path" is split
            // into 2 lines:
            //      GroupName=Meas
            //      GroupChan=Channel
            // Hence, the minmimum strings to represent Measurement Status is 4 
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            //--------------------------------------------------
            _numLines = 4;
            //--------------------------------------------------
        }
        #endregion

        #region IMeasData
        public string GroupName { get; set; }
        public string ChannelName { get; set; }
        public SAPI_MEAS_TYPE MeasType { get; set; }
        #endregion

        #region IParseData
        /// <summary>
        /// Group name, measurement key and type are all required; a missing key makes the whole
        /// parse fail.
        /// </summary>
        public virtual bool ParseData(string[] lines)
        {
            if (lines == null)
                return false;

            var groupName = string.Empty;
            if (!SAPIHelper.TryParseGroupNameKey(lines, out groupName))
                return false;
            GroupName = groupName;

            var measKey = string.Empty;
            if (!SAPIHelper.TryParseMeasKey(lines, out measKey))
                return false;
            ChannelName = measKey;

            SAPI_MEAS_TYPE measType;
            if (!SAPIHelper.TryParseMeasType(lines, out measType))
                return false;
            MeasType = measType;

            return true;
        }
        #endregion
    }

    public abstract class LiveMeasStatus : MeasurementStatus, ILiveMeasStatus, IMeasData
    {
        #region C'tor
        /// <summary>
        /// The derived constructor runs after the base one, so this value replaces the base's 4.
        /// </summary>
        public LiveMeasStatus()
        {
            // the minmimum strings to represent Live Measurement Status is 7
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 5 for FFT, Avg Types, Live/Ave State, Sample Rate and Dampping
            _numLines = 7;
        }
        #endregion

        #region ILiveMeasStatus
        public SAPI_FFT FFT { get; set; }
        public SAPI_AVERAGE Avg { get; set; }
        public int SampleRate { get; set; }
        #endregion

        #region IParseData
        /// <summary>
        /// The FFT and sample rate lines must be present, but a value that does not parse leaves
        /// the property at its previous value and still returns true.
        /// </summary>
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;

            // FFT 16384

            // FFT
            var fftString = lines.FirstOrDefault(d => d.StartsWith(SAPIHelper.FFTKey));
            if (fftString == null)
                return false;

            var fftStringTrimmed = fftString.Substring(SAPIHelper.FFTKey.Length);
            fftStringTrimmed = SAPIHelper.ParseForEndChar(fftStringTrimmed);

            SAPI_FFT fft;
            if (!string.IsNullOrWhiteSpace(fftStringTrimmed) && Enum.TryParse<SAPI_FFT>(fftStringTrimmed, out fft))
            {
                FFT = fft;
            }

            // Avg type
            SAPI_AVERAGE avg;
            if (!SAPIHelper.TryParseAvgKey(lines, out avg))
                return false;
            Avg = avg;

            // sample rate 
            var sampleRateString = lines.FirstOrDefault(d => d.StartsWith(SAPIHelper.SampleRateKey));
            if (sampleRateString == null)
                return false;

            var sampleRateStringUntrimmed = SAPIHelper.ParseForEndChar( sampleRateString.Substring(SAPIHelper.SampleRateKey.Length));

            int sampleRate = 0;
            if (int.TryParse(sampleRateStringUntrimmed, out sampleRate))
            {
                SampleRate = sampleRate;
            }
            return true;
        }

        #endregion
    }

    public class LiveXferMeasStatus : LiveMeasStatus, ILiveXferMeasStatus
    {
        #region C'tor
        public LiveXferMeasStatus()
        {
            // the minmimum strings to represent Live Measurement Status is 19
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 5 for FFT, Avg Types, Live/Ave State, Sample Rate and Dampping
            // and 11 for Delay, Delay Track State
            _numLines = 19;
        }
        #endregion

        #region ILiveXferMeasStatus
        public float Delay { get; set; }
        public bool DelayTrackState { get; set; }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;

            // Delay 1.0
            var delay = 0.0f;
            // A missing delay fails the parse; the track state line must exist, but an unparsable
            // value leaves DelayTrackState unchanged.
            if (!SAPIHelper.TryParseDelayKey(lines, out delay))
                return false;
            Delay = delay;

            var trackStateString = lines.FirstOrDefault(d => d.StartsWith(SAPIHelper.TrackStateKey));
            if (trackStateString == null)
                return false;

            var trackStateStringTrimmed = trackStateString.Substring(SAPIHelper.TrackStateKey.Length);
            trackStateStringTrimmed = SAPIHelper.ParseForEndChar(trackStateStringTrimmed);

            var trackState = 0;
            if (!string.IsNullOrWhiteSpace(trackStateStringTrimmed) && int.TryParse(trackStateStringTrimmed, out trackState))
            {
                // Any value other than 1, including 2 or -1, counts as disabled.
                DelayTrackState = trackState == 1; // ((0 == disabled, 1 == enabled), default is off))
            }
            return true;
        }
        #endregion
    }

    public class LiveXferMeasData : LiveXferMeasStatus, ILiveXferMeasData
    {
        #region C'tor
        public LiveXferMeasData()
        {
            // the minmimum strings to represent Live Measurement Status is 23
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 5 for FFT, Avg Types, Live/Ave State, Sample Rate and Dampping
            // and 11 for Delay, Delay Track State and Trace State
            // and 4 for Trace types and Count
            _numLines = 23;
        }

        #endregion

        #region IParseData
        /// <summary>
        /// Adds no checks of its own; its data arrives as separate blocks, not as these text lines.
        /// </summary>
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public class LiveSpecMeasStatus : LiveMeasStatus, ILiveSpecMeasStatus
    {
        #region C'tor
        public LiveSpecMeasStatus()
        {
            // the minmimum strings to represent Live Measurement Status is 13
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 5 for FFT, Avg Types, Live/Ave State, Sample Rate and Dampping
            // and 5 LVL for Gain, Level & Metering Mode, Ratio, Attack & Decay
            _numLines = 13;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (lines == null || !base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public class LiveSpecMeasData : LiveSpecMeasStatus, ILiveSpecMeasData
    {
        #region C'tor
        public LiveSpecMeasData()
        {
            // the minmimum strings to represent Live Measurement Status is 15
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 5 for FFT, Avg Types, Live/Ave State, Sample Rate and Dampping
            // and 7 LCH for RMS/Peak/Mean Flag, Weighting/Filter Path, Coupling,
            // bandwidth, Mode
            // and 2 for Length and DataType
            _numLines = 15;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (lines == null || !base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public abstract class AvgMeasStatus : MeasurementStatus, IAvgMeasStatus
    {
        #region C'tor
        public AvgMeasStatus()
        {
            // the minmimum strings to represent Avg Measurement Status is 7
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 1 for FFT and Avg Types
            _numLines = 7;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public class AvgXferMeasStatus : AvgMeasStatus, IAvgXferMeasStatus
    {
        #region C'tor
        public AvgXferMeasStatus()
        {
            // the minmimum strings to represent Avg Measurement Status is 8
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 1 for FFT and Avg Types
            // and 1 each for Gain, Delay, MagSmooth, PhaseSmooth
            _numLines = 8;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public class AvgSpecMeasStatus : AvgMeasStatus, IAvgSpecMeasStatus
    {
        #region C'tor
        public AvgSpecMeasStatus()
        {
            // the minmimum strings to represent Live Measurement Status is 10
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 1 for FFT and Avg Types
            // and 4 for RMS/Peak/Mean Flag, Weighting/Filter Path, Coupling
            // bandwidth and Type
            _numLines = 10;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (lines == null || !base.ParseData(lines))
                return false;

            return true;
        }
        #endregion
    }

    public class AvgXferMeasData : AvgXferMeasStatus, IAvgXferMeasData
    {
        #region C'tor
        /// <summary>
        /// The chain runs MeasurementStatus (4), AvgMeasStatus (7), AvgXferMeasStatus (8) and then
        /// this constructor (14); only the last assignment survives.
        /// </summary>
        public AvgXferMeasData() : base()
        {
            // the minmimum strings to represent Avg Measurement Data is 14
            // As constructor for base class AvgXferMeasStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type, 1 for AudioChannelName,
            // 1 for FFT and Avg Types, 1 each for Gain, Delay, MagSmooth, PhaseSmooth
            // and remaining for Invalid Mag, Instant Upd Cnt, Resolution, Time Stamp, 
            // Data length, Data Type (2) for DataType Magnitude and Phase
            _numLines = 14;
        }
        #endregion

        #region IGetXferMeasData
        /// <summary>
        /// None of these properties are filled in by ParseData here; they keep their defaults
        /// unless set elsewhere.
        /// </summary>
        public SAPI_SMOOTH MagSmooth { get; set; }
        public SAPI_SMOOTH PhaseSmooth { get; set; }
        public SAPI_Resolution Resolution { get; set; }

        // -60dB [0.001]
        // Magnitude values below this will be drawn at the bottom;
        // used as the lower vertical limit for min/max.
        public float InvalidBin { get; set; }

        // UInt64 [0]
        // The current timestamp; zero if this measurement is unavailable.
        public long TimeStamp { get; set; }

        //SInt32 [0]
        // -1 disables instant update.
        // 0 enables instant update, and withholds spectra by
        // other clients until they're complete or as long as this
        // takes to acquire new measurements.
        // n > 0 enables instant update until there has been a
        // continuous analysis rate near the estimated time it
        // should take to capture n spectra.
        public int ForceInstant { get; set; }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (!base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }

    public class AvgSpecMeasData : AvgSpecMeasStatus, IAvgSpecMeasData
    {
        #region C'tor
        public AvgSpecMeasData()
        {
            // the minmimum strings to represent Live Measurement Status is 12
            // As constructor for base class MeasurementStatus is called first
            // i.e. 2 for Source.Path, 1 Meas Type and 1 for AudioChannelName
            // and 1 for FFT and Avg Types
            // and 4 for RMS/Peak/Mean Flag, Weighting/Filter Path, Coupling
            // bandwidth and Type
            // and 2 for Length and DataType
            _numLines = 12;
        }
        #endregion

        #region IParseData
        public override bool ParseData(string[] lines)
        {
            if (lines == null || !base.ParseData(lines))
                return false;
            return true;
        }
        #endregion
    }
}
