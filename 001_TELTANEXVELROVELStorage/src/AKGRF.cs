/*
 * Holds one device's RF settings: filter type, permitted frequency range, analog or digital kind,
 * PLL or fixed-frequency tuning with its list, and the current frequency, whose setter checks the
 * range and marks initialisation done.
 */
using System.Collections.Generic;

namespace TELTANEX.VELROVEL.Storage
{
  public class AKGRF
  {
    private Foundation.enumFilterType m_FilterType;
    private double m_minRFFreq;
    private double m_maxRFFreq;
    private Foundation.enumAnalogDigital m_isAnalogOrDigitalDevice;
    private Foundation.enumPLLFixFreq m_hasPLLOrFixFreqs;
    private double m_RFFrequencyActual;
    private List<double> m_RFFrequenciesFixed;
    private bool m_initDone = false;

    public Foundation.enumFilterType FilterType
    {
      get { return m_FilterType; }
      set { m_FilterType = value; }
    }

    public double MinRFFreq
    {
      get { return m_minRFFreq; }
      set { m_minRFFreq = value; }
    }

    public double MaxRFFreq
    {
      get { return m_maxRFFreq; }
      set { m_maxRFFreq = value; }
    }

    public Foundation.enumAnalogDigital IsAnalogOrDigitalDevice
    {
      get { return m_isAnalogOrDigitalDevice; }
      set { m_isAnalogOrDigitalDevice = value; }
    }

    public Foundation.enumPLLFixFreq HasPLLOrFixFreqs
    {
      get { return m_hasPLLOrFixFreqs; }
      set { m_hasPLLOrFixFreqs = value; }
    }

    public double RFFrequencyActual
    {
      get
      {
        return m_RFFrequencyActual;
      }
      set
      {
        // Out-of-range values fall back to MinRFFreq, not to the nearer bound: with a range of 100
        // to 200, setting 250 stores 100, so set MinRFFreq and MaxRFFreq before this property.
        if (value >= this.MinRFFreq && value <= this.MaxRFFreq)
        {
          m_RFFrequencyActual = value;
        }
        else
        {
          m_RFFrequencyActual = this.MinRFFreq;
        }
        // Set on every assignment, including the fallback case.
        m_initDone = true;
      }
    }


    public List<double> RFFrequenciesFixed
    {
      get { return m_RFFrequenciesFixed; }
      set { m_RFFrequenciesFixed = value; }
    }

    public bool InitDone
    {
      get { return m_initDone; }
    }

    public AKGRF(List<double> fixedFrequencies)
    {
      // Keeps the caller's list reference, not a copy.
      this.RFFrequenciesFixed = fixedFrequencies;
    }

    public AKGRF()
    {
    }


  }
}
