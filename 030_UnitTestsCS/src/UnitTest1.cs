/*
 * Checks native math routines against .NET's System.Math by calling them through P/Invoke, and
 * checks the version number reported by a second native library. Each single-case test fills a
 * four-float input array and passes it with an equally sized result array for the native routine
 * to write into. It then computes the expected values with System.Math and asserts that the
 * absolute difference at each index stays within a fixed tolerance. The Reps tests repeat a
 * single-case test many times in one run. A nested fixture constructs a LAC instance and runs its
 * background-work handler directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnitTestsCS
{
    using NUnit.Framework;
   
    [TestFixture]
    public class UnitTest1
    {
        /// <summary>
        /// Compared against an exact integer, so any other version value fails the test.
        /// </summary>
        [DllImport("LACprima.dll")]
        private static extern Int64 GetVersionDLL();

        /// <summary>
        /// Each routine reads four floats from x and writes four floats into results. Both arrays
        /// must hold at least four elements, because the tests read indices 0 to 3 back.
        /// </summary>
        [DllImport("UnitTestsCPP.dll")]
        private static extern void tsin_ps(float[] results, float[] x);

        [DllImport("UnitTestsCPP.dll")]
        private static extern void tcos_ps(float[] results, float[] x);
        
        [DllImport("UnitTestsCPP.dll")]
        private static extern void tlog_ps(float[] results, float[] x );
        
        [DllImport("UnitTestsCPP.dll")]
        private static extern void tpow_ps(float[] results, float[] x );
        
        [DllImport("UnitTestsCPP.dll")]
        private static extern void tpow10_ps(float[] results, float[] x );

        /// <summary>
        /// Number of repetitions used by every Reps test. A failing assertion ends the loop on its
        /// first failure.
        /// </summary>
        private int reps = 1000;

        public string CurrentPath1 => System.Windows.Forms.Application.StartupPath + "\\";
        public string CurrentPath2 => System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
        public string CurrentPath3 => String.Empty;

        public string DllName => CurrentPath3 + "UnitTestsCPP.dll";

         [TestFixtureSetUp]
        public void Init()
        {
        }

        [TestFixtureTearDown]
        public void Cleanup()
        {
        }

        [Test]
        public void tGetVersionDLL()
        {
           // The native call runs first. A missing or unloadable DLL fails this test before the
           // assertion is reached.
           var version = GetVersionDLL();
           Assert.AreEqual(900000, version);
        }


        [Test]
        public void Sin()
        {
           float[] x = { 0f, (float)System.Math.PI / 4f, (float)System.Math.PI / 2f, -(float)System.Math.PI / 4f };
           float[] resultfloat = { 0f, 0f, 0f, 0f };
           Assert.AreEqual(4, x.Length);

           // Float arrays are blittable, so the marshaller pins them and the native writes land
           // directly in resultfloat.
           tsin_ps(resultfloat, x);
           List<float> result = x.ToList().Select(f => (float)System.Math.Sin(f)).ToList();
           
           Assert.AreEqual(4, resultfloat.Length);
           
           for (int i = 0; i < 4; i++)
           {
              float f = Math.Abs(resultfloat[i] - result[i]);
              // The argument order means 0.001 >= error. For example, at x = π/4 the expected
              // value is about 0.7071, so the native result must lie within 0.7061 to 0.7081.
              Assert.GreaterOrEqual(0.001f, f);
           }
           
         }

        [Test]
        public void Cos()
        {
           float[] x = { 0f, (float)System.Math.PI / 4f, (float)System.Math.PI / 2f, -(float)System.Math.PI / 4f };
           float[] resultfloat = { 0f, 0f, 0f, 0f };
           Assert.AreEqual(4, x.Length);

           tcos_ps(resultfloat, x);
           List<float> result = x.ToList().Select(f => (float)System.Math.Cos(f)).ToList();
           
           Assert.AreEqual(4, resultfloat.Length);
           
           for (int i = 0; i < 4; i++)
           {
              float f = Math.Abs(resultfloat[i] - result[i]);
              Assert.GreaterOrEqual(0.001f, f);
           }
           
         }
        
        [Test]
        public void Pow()
        {
           float[] x = { 0f, 0.5f, -0.5f, 2.5f };
           float[] resultfloat = { 0f, 0f, 0f, 0f };
           Assert.AreEqual(4, x.Length);
           
           tpow_ps(resultfloat, x);
           // The expected value here is 10 raised to x, the same formula the Pow10 test uses.
           List<float> result = x.ToList().Select(f => (float)System.Math.Pow(10.0,f)).ToList();
           
           Assert.AreEqual(4, resultfloat.Length);
           
           for (int i = 0; i < 4; i++)
           {
              float f = Math.Abs(resultfloat[i] - result[i]);
              // The tolerance is absolute, so it is the same at x = 0, where the expected value is
              // 1, and at x = 2.5, where it is about 316.23.
              Assert.GreaterOrEqual(0.05f, f);    // Not accurate to a lot!
           }
        }
      
        [Test]
        public void Pow10()
        {
           float[] x = { 0f, 0.5f, -0.5f, 2.5f };
           float[] resultfloat = { 0f, 0f, 0f, 0f };
           Assert.AreEqual(4, x.Length);
           
           tpow10_ps(resultfloat, x);
           List<float> result = x.ToList().Select(f => (float)System.Math.Pow(10.0,f)).ToList();
           
           Assert.AreEqual(4, resultfloat.Length);
           
           for (int i = 0; i < 4; i++)
           {
              float f = Math.Abs(resultfloat[i] - result[i]);
              Assert.GreaterOrEqual(0.05f, f);    // Not accurate to a lot!
           }

        }

        [Test]
        public void Log()
        {
           // All inputs are positive, so the natural log is defined for each. For example, ln 1 =
           // 0 and ln 2 ≈ 0.6931.
           float[] x = { 1f, 2f, 3f, 4f };
           float[] resultfloat = { 0f, 0f, 0f, 0f };
           Assert.AreEqual(4, x.Length);

           tlog_ps(resultfloat, x);
           List<float> result = x.ToList().Select(f => (float)System.Math.Log(f)).ToList();
           
           Assert.AreEqual(4, resultfloat.Length);
           
           for (int i = 0; i < 4; i++)
           {
              float f = Math.Abs(resultfloat[i] - result[i]);
              // On failure, the message shows the index, the native value and the expected value.
              Assert.GreaterOrEqual(0.001f, f, i + ":" + resultfloat[i] + "," + result[i]);
           }
       }

        
        [Test]
        public void SinReps()
        {
           // Calls the test method directly, so every iteration repeats the native call and all of
           // its assertions.
           for (int i = 0; i < reps; i++)
           {
              this.Sin();
           }
        
        }
        
        [Test]
        public void CosReps()
        {
           for (int i = 0; i < reps; i++)
           {
              this.Cos();
           }
        
        }

        [Test]
        public void LogReps()
        {
           for (int i = 0; i < reps; i++)
           {
              this.Log();
           }
        }
        
        [Test]
        public void Pow10Reps()
        {
           for (int i = 0; i < reps; i++)
           {
              this.Pow10();
           }
        }
       
   
        #region Internal_Class

        [TestFixture]
        public class UnitTestLAC
        {
           /// <summary>
           /// Created by the field initializer, so any exception the constructor throws surfaces
           /// when the fixture is set up.
           /// </summary>
           private readonly JBLLAC.LAC _lac = new JBLLAC.LAC("PM");

           [Test]
           public void BgWorkerUnitTest()
           {
              // Passes a null sender and DoWorkEventArgs with a null argument. The test passes
              // only if the call returns without throwing.
              _lac.bgWorkerFR_DoWork(null, new System.ComponentModel.DoWorkEventArgs(null));
           }
        }
        #endregion
    }
}
