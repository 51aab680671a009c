/*
 * Loads an array definition file that the user picks, either as plain XML or as a
 * password-protected ZIP whose first entry is the XML, and writes its values into amplifier state
 * variables. It walks the Array, Box, Channel, PEQ and FIR elements and writes gain, delay, filter
 * and FIR coefficient values into the speaker arrays passed to the constructor. Arrays are matched
 * by name, while boxes and channels are matched by position. Mismatches are reported, but the
 * values are still written. Progress and error lines collect in one shared StringBuilder, tagged
 * with the current array and box fields. They are shown in a single message box when the walk
 * ends.
 */
namespace PMComponents
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Globalization;
    using ICSharpCode.SharpZipLib.Zip;
	using System.Text;
	using Foundation;
	using Interfaces;
	using TELTANEX.VALRIBEX.Storage;

    #endregion

    public class DDAUtility
    {
		private string _filename;
		/// <summary>
		/// Starting folder for the file dialog; GetFilePath replaces it with the folder of the last
		/// chosen file.
		/// </summary>
		private string DefaultFilePath = @"C:\_DDA_\";
		private IEnumerable <ISpeakerCollectionBaseViewModel> _arrayViewModels;
		/// <summary>
		/// Maps a channel name as written in the file to the bandpass name it may stand for, so
		/// "LMH" in the file is accepted for a bandpass whose string is "L M H".
		/// </summary>
		Dictionary <String, String> EquavelentBandpasses = new Dictionary<string, string>{ {"LMH", "L M H" } };
		private StringBuilder _outputText;
		/// <summary>
		/// _currentArray and _currentBox label every ErrorMsg line, so they must be set before any
		/// check in that array or box reports.
		/// </summary>
		private String _currentArray;
		private String _currentBox;
		/// <summary>
		/// Counts the boxes consumed in the current array and is reported once the array is done.
		/// </summary>
		private int _currentBoxIdx;

		public DDAUtility(IEnumerable <ISpeakerCollectionBaseViewModel> arrayViewModels)
		{
			_arrayViewModels = arrayViewModels;
			_outputText = new StringBuilder();
		}

		public void ParseAndApplyDefinitionFile()
		{
			if(!GetFilePath()){
				return;
			}

			ZipFile z = null;
			XElement	root = null;
			try {
				Stream s = File.OpenRead(_filename);
				// Any extension other than .xml is read as ZIP, and only entry 0 of the archive is
				// parsed.
				if(!String.Equals(Path.GetExtension(_filename), ".xml", StringComparison.OrdinalIgnoreCase)){
				z = new ZipFile(s);
				z.Password = "<zip-password>";
				ZipEntry ze = z[0];
				s = z.GetInputStream(ze);
				}
        		System.Globalization.CultureInfo ci = System.Windows.Forms.Application.CurrentCulture;
				// The application culture is en-US only while the XML loads and is restored right
				// after.
				System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-US");
				XmlTextReader textReader = new XmlTextReader(s);
				// With no resolver, external DTDs and entities named in the file are not fetched.
				textReader.XmlResolver = null;
				root = XElement.Load(textReader);
				textReader.Close();
				System.Windows.Forms.Application.CurrentCulture = ci;
			}finally{
				if(z != null){
					// Makes closing the ZipFile also close the file stream it was built on.
					z.IsStreamOwner = true;
					z.Close();
				}
			}

			foreach(XElement arrayItem in root.Descendants("Array")){
				ICircuitableContainerViewModel pmArray = LookupArray(arrayItem); 
				if(pmArray != null){
					// The write-all flag is set on the array's tuning data before any of its
					// values are applied.
					pmArray.CircuitGridModel.TuningData.SendFlag = TuningDataStatus.WRITE_ALL;
					ApplyArrayAttr("ArrayGain",pmArray,arrayItem);
					ApplyArrayAttr("ArrayDelay",pmArray,arrayItem);

					List<ICircuit> pmBoxes = pmArray.CircuitGridModel.GetCircuits();
					// Boxes in the file are paired with the array's circuits in order, starting
					// from the first circuit for each array.
					_currentBoxIdx = 0;
					foreach(XElement pmBox in arrayItem.Descendants("Box")){
						// Extra Box elements stop the loop, while fewer Box elements than circuits
						// leave the remaining circuits untouched.
						if(_currentBoxIdx >= pmBoxes.Count){
							ErrorMsg("Box count mismatch");
							break;
						}
						SpeakerCircuit pmSpCircuit = pmBoxes[_currentBoxIdx++] as SpeakerCircuit;
						// Underscores in the model become spaces, so a model "A_B" requires a
						// BoxName starting with "A B".
						String boxType = pmSpCircuit.SpeakerModel.Model.ToString();
						boxType = boxType.Replace('_',' ');
						String boxName = pmBox.Attribute("BoxName").Value;
						_currentBox = boxName;
						if(!boxName.StartsWith(boxType)){
							ErrorMsg("Box type mismatch");
						}
						// A channel count mismatch is only reported, and the channels are still
						// applied one by one in order.
						if(Int32.Parse(pmBox.Attribute("NumberOfChannels").Value) != pmSpCircuit.Bandpasses.Count){
							ErrorMsg("Channel count missmatch");
						}

						int channelIdx = 0;
						foreach(XElement ch in pmBox.Descendants("Channel")){
							String chName = ch.Attribute("ChannelName").Value;
							if(channelIdx >= pmSpCircuit.Bandpasses.Count){
								ErrorMsg("Channel count missmatch");
								break;
							}
							SpeakerBandpass pmSpBandpass = pmSpCircuit.Bandpasses[channelIdx++] as SpeakerBandpass;
							if(chName != pmSpBandpass.ToString()){
								if(!EquavelentBandpasses.ContainsKey(chName) || EquavelentBandpasses[chName] != pmSpBandpass.ToString()){
									ErrorMsg("Channel name missmatch " + chName + " expecting " + pmSpBandpass.ToString());
								}
							}

							ApplyChannelAttr("ChannelGain",pmSpBandpass,ch);
							ApplyChannelAttr("ChannelDelay",pmSpBandpass,ch);

							// Without a rack bandpass there is no device channel to address, so
							// PEQ and FIR writes are skipped for this channel.
							RackBandpass pmBandpass = pmSpBandpass.AssociatedBandpass as RackBandpass;
							if(pmBandpass == null){
								ErrorMsg("Can't find circuit in venue");
								continue;
							}
							IChannelData pmBandpassCoreData = pmBandpass;

							// The nth PEQ element maps to the nth output filter slot of the
							// channel. The index advances even when a lookup fails, so later PEQs
							// keep their slot.
							int paramIdx = 0;
							foreach(XElement peq in ch.Descendants("PEQ")){
								PMAmplifierSVTableBasic.FilterParams pmFilterCoeff = PMAmplifierSVTableBasic.GetOutputFilterParams(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,paramIdx++);
								if(pmFilterCoeff == null){
									ErrorMsg("Can't lookup PEQ SVs");
									continue;
								}

								String freq = peq.Attribute("Freq").Value;
								String filterType = peq.Attribute("FilterType").Value;
								String gain = peq.Attribute("Gain").Value;
								String Q = peq.Attribute("Q").Value;

								// Every listed PEQ is switched on, and its values are passed as
								// strings for the state variable to convert in the given unit.
								pmFilterCoeff.Enable.SetUnitString(eSvUnits.UNIT_NONE_BOOLEAN,"1");
				                pmFilterCoeff.Frequency.SetUnitString(eSvUnits.UNIT_HERTZ,freq);
								pmFilterCoeff.Type.SetUnitString(eSvUnits.UNIT_NONE_BOOLEAN,filterType);
								pmFilterCoeff.Gain.SetUnitString(eSvUnits.UNIT_DECIBELS,gain);
								pmFilterCoeff.Q.SetUnitString(eSvUnits.UNIT_NONE_BOOLEAN,Q);
							}

							foreach(XElement fir in ch.Descendants("FIR")){
								String firRate = fir.Attribute("SampleRate").Value;
								StateVariable pmFirState = null;

								// Sample rate is looked up on channel 1 of the device, whatever
								// the bandpass channel, so any channel's FIR element writes the
								// same variable.
								pmFirState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,1,PMMonitorParameterType.TOP_FIR_AUDIO_SAMPLE_RATE);
								if(pmFirState != null){
									// "96000" becomes "96" and "48000" becomes "48"; any other
									// rate is reported and the variable is left as it was.
									if(firRate == "96000"){
										pmFirState.SetUnitString(eSvUnits.UNIT_NONE_BOOLEAN,"96");
									}else if(firRate == "48000"){
										pmFirState.SetUnitString(eSvUnits.UNIT_NONE_BOOLEAN,"48");
									}else{
										ErrorMsg("Bogus sample rate: " + firRate);
						            }
								}
								
								// The FIR is switched off before length, ID, scaling and table are
								// written, and it is switched back on at the end. When the length
								// check below fails, the loop moves on with it still off.
								StateVariable pmFirEnable = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,PMMonitorParameterType.FIR_OUTPUT_FILTER_ENABLE);
								if(pmFirEnable != null){
									pmFirEnable.SetValue(null,(byte)0);
								}

								// Length is the number of coefficients; a non-numeric value
								// throws.
								Int32 numCoefs = Int32.Parse(fir.Attribute("Length").Value);

								pmFirState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,PMMonitorParameterType.FIR_COEF_LENGTH);
								if(pmFirState != null){
									pmFirState.SetValue(null,(byte)3);
								}
                                
								pmFirState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,PMMonitorParameterType.FIR_COEF_ID_NUMBER);
								if(pmFirState != null){
									pmFirState.SetValue(null,(byte)0);
								}
                                
								pmFirState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,PMMonitorParameterType.FIR_COEF_SF_DEC_POINT_OFFSET);
								if(pmFirState != null){
									pmFirState.SetValue(null,(byte)19);
								}

								// FIR Coef bytes are base-64 encoded and in little-endian format so need to de-coded and byte-swap each word.
								// The 4 byte prefix added is the FIR dit id which should always be 1
								byte[] coefBytes = Convert.FromBase64String(fir.Value);
								// Each coefficient is stored as an 8-byte double, so a Length of
								// 512 needs 4096 decoded bytes.
								if(coefBytes.Length != numCoefs * 8){
									ErrorMsg("FIR coeff lenght mismatch");
					                continue;
								}
								// The table is a 4-byte prefix followed by each coefficient
								// narrowed to a 4-byte float, so 512 coefficients give 2052 bytes.
								byte[] dspBytes = new byte[4 + numCoefs*4];
								UInt32 pos = 0;
								UInt32 blockLen = 4;
								// On a little-endian host GetBytes(1) is 01 00 00 00, and swapping
								// writes 00 00 00 01.
								System.Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes(1),0,blockLen),0,dspBytes,(int)pos,(int)blockLen);
								pos += blockLen;
								blockLen = 4;
								for(int cn = 0; cn < numCoefs; cn++){
									// Reads the double at offset cn*8 and narrows it to float,
									// which drops precision before the swap.
									float coef = (float) BitConverter.ToDouble(coefBytes,cn*8);
									System.Buffer.BlockCopy(SwapBytes(BitConverter.GetBytes(coef),0,blockLen),0,dspBytes,(int)pos,(int)blockLen);
									pos += blockLen;
								}

								pmFirState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,PMMonitorParameterType.FIR_COEF_TABLE);
								if(pmFirState != null){
									pmFirState.SetValue(null,dspBytes);
								}
											
								if(pmFirEnable != null){
									pmFirEnable.SetValue(null,(byte)1);
								}
							}
						}
					}
					// Counts the boxes paired with circuits; when extra Box elements stop the
					// loop, this equals the circuit count.
					_outputText.AppendLine("Processed " + _currentBoxIdx + " boxes.");
				}
			}
			_outputText.AppendLine("Done.");
			// All arrays are reported in one dialog only after the whole file is processed.
			MessageBox.Show(_outputText.ToString(), "DDA results",MessageBoxButtons.OK);
		}

		/// <summary>
		/// Returns len bytes from src reversed, starting at start, so {1,2,3,4} with start 0 and
		/// len 4 gives {4,3,2,1}.
		/// </summary>
		protected byte[] SwapBytes(byte[] src, UInt32 start, UInt32 len)
		{
			byte[] result = new byte[len];
			for(int i=0; i < len; i++){
				result[i] = src[start+len-1-i];
			}
			return result;
		}
		
		/// <summary>
		/// Returns the first view model whose Name equals DDAArrayName and sets _currentArray only
		/// on a match. A missing attribute is logged with an empty name.
		/// </summary>
		private ICircuitableContainerViewModel LookupArray(XElement arrayXml)
		{
				XAttribute ddaArrayAttr = arrayXml.Attribute("DDAArrayName");
				string arrayName = String.Empty;
				if(ddaArrayAttr != null){
					arrayName = ddaArrayAttr.Value;
					foreach (ISpeakerCollectionBaseViewModel em in _arrayViewModels){
						if(em.Name == arrayName){
							_currentArray = arrayName;
							_outputText.AppendLine("Processing array: " + arrayName);
							return em;
						}
					}
				}
				_outputText.AppendLine("Array could not be found by name: " + arrayName);
                return null;
		}
		
		/// <summary>
		/// Writes one array-level value to the same state variable on every bandpass channel of
		/// every circuit in the array. A missing attribute is logged without a box tag.
		/// </summary>
		private void ApplyArrayAttr(string attrName, ICircuitableContainerViewModel pmArray, XElement arrayXml)
		{
			XAttribute attr = arrayXml.Attribute(attrName);
			if(attr != null){
				String attrVal = attr.Value;
				// These defaults are replaced by the branches below, and any other attribute name
				// is reported and nothing is written.
				PMMonitorParameterType  pmType = PMMonitorParameterType.LSI_EXEC_GAIN;
				eSvUnits pmUnits = eSvUnits.UNIT_NONE_BOOLEAN;
				if(attrName == "ArrayDelay"){
		            pmType = PMMonitorParameterType.LSI_EXEC_ARRAY_DELAY;
		            pmUnits = eSvUnits.UNIT_SECONDS;
				}else if(attrName == "ArrayGain"){
		            pmType = PMMonitorParameterType.LSI_EXEC_ARRAY_GAIN;
		            pmUnits = eSvUnits.UNIT_DECIBELS;
				}else{
					ErrorMsg("Invalid channel parameter " + attrName);
					return;
				}

				List<ICircuit> pmBoxes = pmArray.CircuitGridModel.GetCircuits();
				foreach(SpeakerCircuit pmSpCircuit in pmBoxes){
					foreach(IBandpass pmSpBandpass in pmSpCircuit.Bandpasses){
						RackBandpass pmBandpass = pmSpBandpass.AssociatedBandpass as RackBandpass;
						if(pmBandpass != null){
							IChannelData pmBandpassCoreData = pmBandpass;
							StateVariable pmState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,pmType);
							if(pmState != null){
								pmState.SetUnitString(pmUnits,attrVal);
							}
						}
					}
				}
			}else{
                _outputText.AppendLine("Missing " + attrName + " for " + _currentArray);
			}
		}

        /// <summary>
        /// Writes one channel-level value. It returns without a message when the bandpass has no
        /// rack channel or no state variable is found.
        /// </summary>
        private void ApplyChannelAttr(String attrName, SpeakerBandpass pmSpBandpass, XElement chXml)
		{
			XAttribute attr = chXml.Attribute(attrName);
			if(attr != null){
				String attrVal = attr.Value;
				// These defaults are replaced by the branches below, and any other attribute name
				// is reported and nothing is written.
				PMMonitorParameterType  pmType = PMMonitorParameterType.LSI_EXEC_GAIN;
				eSvUnits pmUnits = eSvUnits.UNIT_NONE_BOOLEAN;
				if(attrName == "ChannelGain"){
			            pmType = PMMonitorParameterType.LSI_EXEC_GAIN;
			            pmUnits = eSvUnits.UNIT_DECIBELS;
				}else if(attrName == "ChannelDelay"){
			            pmType = PMMonitorParameterType.LSI_EXEC_LTA_DIGITAL_DELAY;
			            pmUnits = eSvUnits.UNIT_SECONDS;
				}else{
					ErrorMsg("Invalid channel parameter " + attrName);
					return;
				}

				RackBandpass pmBandpass = pmSpBandpass.AssociatedBandpass as RackBandpass;
				if(pmBandpass == null){
					return;
				}
				IChannelData pmBandpassCoreData = pmBandpass;
				StateVariable pmState = PMAmplifierSVTableBasic.GetMonitorParameter(pmBandpassCoreData.DeviceKey,pmBandpassCoreData.ChannelNumber,pmType);
				if(pmState == null){
					return;
				}
                pmState.SetUnitString(pmUnits,attrVal);
			}else{
                ErrorMsg("Missing " + attrName);
			}
		}

		/// <summary>
		/// Produces lines such as "Box type mismatch for Main box Top 1" from the current array and
		/// box fields.
		/// </summary>
		private void ErrorMsg(String msg)
		{
			_outputText.AppendFormat("{0} for {1} box {2}",msg,_currentArray,_currentBox);
			_outputText.AppendLine();
		}
		

		/// <summary>
		/// Returns true when the dialog leaves a non-empty file name; cancelling leaves it empty,
		/// and the method returns false.
		/// </summary>
		private bool GetFilePath()
		{
			OpenFileDialog diag = new OpenFileDialog();
            diag.Multiselect = false;
            diag.Title = "Select Array DDA Definition File";
            diag.DefaultExt = "xml";
            diag.CheckFileExists = true;
            diag.CheckPathExists = true;
            // ZIP is listed first and so is the filter shown when the dialog opens.
            diag.Filter = "ZIP (.ZIP)|*.ZIP|XML (.XML)|*.XML";
            diag.InitialDirectory = DefaultFilePath;
            diag.ShowDialog();
			if(!String.IsNullOrWhiteSpace(diag.FileName)){
				try {
					// Keeps the path up to and including the last backslash, so "C:\a\b.zip" sets
					// the next start folder to "C:\a\".
					DefaultFilePath = diag.FileName.Substring(0, diag.FileName.LastIndexOf('\\') + 1);
				} catch (Exception) {
				}
				_filename = diag.FileName;
				return true;
			}
			return false;
		}
	}
}
