/*
 * Gathers the form's numbered per-box controls into indexed arrays and tags each control with its
 * index. It also loads a native library, runs its init export, and packs per-box data into one
 * integer block that it sends to that library. InitControls must run before anything reads the
 * control arrays. DllLoad must succeed before DLLInit, because DllLoad allocates SpData.IPValue.
 * DLLInit writes indices 0 through 545 of that array, so it relies on DllLoad making it at least
 * 546 long. After filling the block, DLLInit sends it through the loaded delegates, then sends the
 * EQ data and the box coordinates.
 */
namespace BRATEMEX {
    using System;
    using System.Windows.Forms;
    public partial class LAC : System.Windows.Forms.Form {
        #region Init
        /// <summary>
        /// Copies the designer's numbered controls into arrays so handlers can work by index rather
        /// than by name. The arrays must already be allocated: 24 slots for the box rows, 23 for
        /// the frame rows and 4×4 for the polarity grid. If an array is shorter, an assignment
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void InitControls() {
            // Main
            cbBoxArr[0] = cbBox1;
            cbBoxArr[1] = cbBox2;
            cbBoxArr[2] = cbBox3;
            cbBoxArr[3] = cbBox4;
            cbBoxArr[4] = cbBox5;
            cbBoxArr[5] = cbBox6;
            cbBoxArr[6] = cbBox7;
            cbBoxArr[7] = cbBox8;
            cbBoxArr[8] = cbBox9;
            cbBoxArr[9] = cbBox10;
            cbBoxArr[10] = cbBox11;
            cbBoxArr[11] = cbBox12;
            cbBoxArr[12] = cbBox13;
            cbBoxArr[13] = cbBox14;
            cbBoxArr[14] = cbBox15;
            cbBoxArr[15] = cbBox16;
            cbBoxArr[16] = cbBox17;
            cbBoxArr[17] = cbBox18;
            cbBoxArr[18] = cbBox19;
            cbBoxArr[19] = cbBox20;
            cbBoxArr[20] = cbBox21;
            cbBoxArr[21] = cbBox22;
            cbBoxArr[22] = cbBox23;
            cbBoxArr[23] = cbBox24;

            // Angle
            tbSA_Arr[0] = tbSA1;
            tbSA_Arr[1] = tbSA2;
            tbSA_Arr[2] = tbSA3;
            tbSA_Arr[3] = tbSA4;
            tbSA_Arr[4] = tbSA5;
            tbSA_Arr[5] = tbSA6;
            tbSA_Arr[6] = tbSA7;
            tbSA_Arr[7] = tbSA8;
            tbSA_Arr[8] = tbSA9;
            tbSA_Arr[9] = tbSA10;
            tbSA_Arr[10] = tbSA11;
            tbSA_Arr[11] = tbSA12;
            tbSA_Arr[12] = tbSA13;
            tbSA_Arr[13] = tbSA14;
            tbSA_Arr[14] = tbSA15;
            tbSA_Arr[15] = tbSA16;
            tbSA_Arr[16] = tbSA17;
            tbSA_Arr[17] = tbSA18;
            tbSA_Arr[18] = tbSA19;
            tbSA_Arr[19] = tbSA20;
            tbSA_Arr[20] = tbSA21;
            tbSA_Arr[21] = tbSA22;
            tbSA_Arr[22] = tbSA23;
            tbSA_Arr[23] = tbSA24;

            vsbSA_Arr[0] = vsbSA1;
            vsbSA_Arr[1] = vsbSA2;
            vsbSA_Arr[2] = vsbSA3;
            vsbSA_Arr[3] = vsbSA4;
            vsbSA_Arr[4] = vsbSA5;
            vsbSA_Arr[5] = vsbSA6;
            vsbSA_Arr[6] = vsbSA7;
            vsbSA_Arr[7] = vsbSA8;
            vsbSA_Arr[8] = vsbSA9;
            vsbSA_Arr[9] = vsbSA10;
            vsbSA_Arr[10] = vsbSA11;
            vsbSA_Arr[11] = vsbSA12;
            vsbSA_Arr[12] = vsbSA13;
            vsbSA_Arr[13] = vsbSA14;
            vsbSA_Arr[14] = vsbSA15;
            vsbSA_Arr[15] = vsbSA16;
            vsbSA_Arr[16] = vsbSA17;
            vsbSA_Arr[17] = vsbSA18;
            vsbSA_Arr[18] = vsbSA19;
            vsbSA_Arr[19] = vsbSA20;
            vsbSA_Arr[20] = vsbSA21;
            vsbSA_Arr[21] = vsbSA22;
            vsbSA_Arr[22] = vsbSA23;
            vsbSA_Arr[23] = vsbSA24;

            // Framework
            cbFrameArr[0] = cbAdaptFrame1;
            cbFrameArr[1] = cbAdaptFrame2;
            cbFrameArr[2] = cbAdaptFrame3;
            cbFrameArr[3] = cbAdaptFrame4;
            cbFrameArr[4] = cbAdaptFrame5;
            cbFrameArr[5] = cbAdaptFrame6;
            cbFrameArr[6] = cbAdaptFrame7;
            cbFrameArr[7] = cbAdaptFrame8;
            cbFrameArr[8] = cbAdaptFrame9;
            cbFrameArr[9] = cbAdaptFrame10;
            cbFrameArr[10] = cbAdaptFrame11;
            cbFrameArr[11] = cbAdaptFrame12;
            cbFrameArr[12] = cbAdaptFrame13;
            cbFrameArr[13] = cbAdaptFrame14;
            cbFrameArr[14] = cbAdaptFrame15;
            cbFrameArr[15] = cbAdaptFrame16;
            cbFrameArr[16] = cbAdaptFrame17;
            cbFrameArr[17] = cbAdaptFrame18;
            cbFrameArr[18] = cbAdaptFrame19;
            cbFrameArr[19] = cbAdaptFrame20;
            cbFrameArr[20] = cbAdaptFrame21;
            cbFrameArr[21] = cbAdaptFrame22;
            cbFrameArr[22] = cbAdaptFrame23;

            lblFrameArr[0] = lblFrame1;
            lblFrameArr[1] = lblFrame2;
            lblFrameArr[2] = lblFrame3;
            lblFrameArr[3] = lblFrame4;
            lblFrameArr[4] = lblFrame5;
            lblFrameArr[5] = lblFrame6;
            lblFrameArr[6] = lblFrame7;
            lblFrameArr[7] = lblFrame8;
            lblFrameArr[8] = lblFrame9;
            lblFrameArr[9] = lblFrame10;
            lblFrameArr[10] = lblFrame11;
            lblFrameArr[11] = lblFrame12;
            lblFrameArr[12] = lblFrame13;
            lblFrameArr[13] = lblFrame14;
            lblFrameArr[14] = lblFrame15;
            lblFrameArr[15] = lblFrame16;
            lblFrameArr[16] = lblFrame17;
            lblFrameArr[17] = lblFrame18;
            lblFrameArr[18] = lblFrame19;
            lblFrameArr[19] = lblFrame20;
            lblFrameArr[20] = lblFrame21;
            lblFrameArr[21] = lblFrame22;
            lblFrameArr[22] = lblFrame23;
            
            // Answer
            cbBoxArrA[0] = cbBox1A;
            cbBoxArrA[1] = cbBox2A;
            cbBoxArrA[2] = cbBox3A;
            cbBoxArrA[3] = cbBox4A;
            cbBoxArrA[4] = cbBox5A;
            cbBoxArrA[5] = cbBox6A;
            cbBoxArrA[6] = cbBox7A;
            cbBoxArrA[7] = cbBox8A;
            cbBoxArrA[8] = cbBox9A;
            cbBoxArrA[9] = cbBox10A;
            cbBoxArrA[10] = cbBox11A;
            cbBoxArrA[11] = cbBox12A;
            cbBoxArrA[12] = cbBox13A;
            cbBoxArrA[13] = cbBox14A;
            cbBoxArrA[14] = cbBox15A;
            cbBoxArrA[15] = cbBox16A;
            cbBoxArrA[16] = cbBox17A;
            cbBoxArrA[17] = cbBox18A;
            cbBoxArrA[18] = cbBox19A;
            cbBoxArrA[19] = cbBox20A;
            cbBoxArrA[20] = cbBox21A;
            cbBoxArrA[21] = cbBox22A;
            cbBoxArrA[22] = cbBox23A;
            cbBoxArrA[23] = cbBox24A;

            tbSA_ArrA[0] = tbSA1A;
            tbSA_ArrA[1] = tbSA2A;
            tbSA_ArrA[2] = tbSA3A;
            tbSA_ArrA[3] = tbSA4A;
            tbSA_ArrA[4] = tbSA5A;
            tbSA_ArrA[5] = tbSA6A;
            tbSA_ArrA[6] = tbSA7A;
            tbSA_ArrA[7] = tbSA8A;
            tbSA_ArrA[8] = tbSA9A;
            tbSA_ArrA[9] = tbSA10A;
            tbSA_ArrA[10] = tbSA11A;
            tbSA_ArrA[11] = tbSA12A;
            tbSA_ArrA[12] = tbSA13A;
            tbSA_ArrA[13] = tbSA14A;
            tbSA_ArrA[14] = tbSA15A;
            tbSA_ArrA[15] = tbSA16A;
            tbSA_ArrA[16] = tbSA17A;
            tbSA_ArrA[17] = tbSA18A;
            tbSA_ArrA[18] = tbSA19A;
            tbSA_ArrA[19] = tbSA20A;
            tbSA_ArrA[20] = tbSA21A;
            tbSA_ArrA[21] = tbSA22A;
            tbSA_ArrA[22] = tbSA23A;
            tbSA_ArrA[23] = tbSA24A;

            // Slot 0 gets a fresh VScrollBar that this method never adds to any container, unlike
            // the designer controls in slots 1–23. The slot is still non-null, so the Tag loop
            // below can set vsbSA_ArrA[0].Tag without a null check.
            vsbSA_ArrA[0] = new VScrollBar();
            vsbSA_ArrA[1] = vsbSA2A;
            vsbSA_ArrA[2] = vsbSA3A;
            vsbSA_ArrA[3] = vsbSA4A;
            vsbSA_ArrA[4] = vsbSA5A;
            vsbSA_ArrA[5] = vsbSA6A;
            vsbSA_ArrA[6] = vsbSA7A;
            vsbSA_ArrA[7] = vsbSA8A;
            vsbSA_ArrA[8] = vsbSA9A;
            vsbSA_ArrA[9] = vsbSA10A;
            vsbSA_ArrA[10] = vsbSA11A;
            vsbSA_ArrA[11] = vsbSA12A;
            vsbSA_ArrA[12] = vsbSA13A;
            vsbSA_ArrA[13] = vsbSA14A;
            vsbSA_ArrA[14] = vsbSA15A;
            vsbSA_ArrA[15] = vsbSA16A;
            vsbSA_ArrA[16] = vsbSA17A;
            vsbSA_ArrA[17] = vsbSA18A;
            vsbSA_ArrA[18] = vsbSA19A;
            vsbSA_ArrA[19] = vsbSA20A;
            vsbSA_ArrA[20] = vsbSA21A;
            vsbSA_ArrA[21] = vsbSA22A;
            vsbSA_ArrA[22] = vsbSA23A;
            vsbSA_ArrA[23] = vsbSA24A;

            // Atenuation
            _tbBoxAttEdArr[0] = tbBoxAttEd1;
            _tbBoxAttEdArr[1] = tbBoxAttEd2;
            _tbBoxAttEdArr[2] = tbBoxAttEd3;
            _tbBoxAttEdArr[3] = tbBoxAttEd4;
            _tbBoxAttEdArr[4] = tbBoxAttEd5;
            _tbBoxAttEdArr[5] = tbBoxAttEd6;
            _tbBoxAttEdArr[6] = tbBoxAttEd7;
            _tbBoxAttEdArr[7] = tbBoxAttEd8;
            _tbBoxAttEdArr[8] = tbBoxAttEd9;
            _tbBoxAttEdArr[9] = tbBoxAttEd10;
            _tbBoxAttEdArr[10] = tbBoxAttEd11;
            _tbBoxAttEdArr[11] = tbBoxAttEd12;
            _tbBoxAttEdArr[12] = tbBoxAttEd13;
            _tbBoxAttEdArr[13] = tbBoxAttEd14;
            _tbBoxAttEdArr[14] = tbBoxAttEd15;
            _tbBoxAttEdArr[15] = tbBoxAttEd16;
            _tbBoxAttEdArr[16] = tbBoxAttEd17;
            _tbBoxAttEdArr[17] = tbBoxAttEd18;
            _tbBoxAttEdArr[18] = tbBoxAttEd19;
            _tbBoxAttEdArr[19] = tbBoxAttEd20;
            _tbBoxAttEdArr[20] = tbBoxAttEd21;
            _tbBoxAttEdArr[21] = tbBoxAttEd22;
            _tbBoxAttEdArr[22] = tbBoxAttEd23;
            _tbBoxAttEdArr[23] = tbBoxAttEd24;

            vsbBoxAttArr[0] = vsbBoxAtt1;
            vsbBoxAttArr[1] = vsbBoxAtt2;
            vsbBoxAttArr[2] = vsbBoxAtt3;
            vsbBoxAttArr[3] = vsbBoxAtt4;
            vsbBoxAttArr[4] = vsbBoxAtt5;
            vsbBoxAttArr[5] = vsbBoxAtt6;
            vsbBoxAttArr[6] = vsbBoxAtt7;
            vsbBoxAttArr[7] = vsbBoxAtt8;
            vsbBoxAttArr[8] = vsbBoxAtt9;
            vsbBoxAttArr[9] = vsbBoxAtt10;
            vsbBoxAttArr[10] = vsbBoxAtt11;
            vsbBoxAttArr[11] = vsbBoxAtt12;
            vsbBoxAttArr[12] = vsbBoxAtt13;
            vsbBoxAttArr[13] = vsbBoxAtt14;
            vsbBoxAttArr[14] = vsbBoxAtt15;
            vsbBoxAttArr[15] = vsbBoxAtt16;
            vsbBoxAttArr[16] = vsbBoxAtt17;
            vsbBoxAttArr[17] = vsbBoxAtt18;
            vsbBoxAttArr[18] = vsbBoxAtt19;
            vsbBoxAttArr[19] = vsbBoxAtt20;
            vsbBoxAttArr[20] = vsbBoxAtt21;
            vsbBoxAttArr[21] = vsbBoxAtt22;
            vsbBoxAttArr[22] = vsbBoxAtt23;
            vsbBoxAttArr[23] = vsbBoxAtt24;

            // EQ
            btnBoxEQ_Arr[0] = btnBoxEQ1;
            btnBoxEQ_Arr[1] = btnBoxEQ2;
            btnBoxEQ_Arr[2] = btnBoxEQ3;
            btnBoxEQ_Arr[3] = btnBoxEQ4;
            btnBoxEQ_Arr[4] = btnBoxEQ5;
            btnBoxEQ_Arr[5] = btnBoxEQ6;
            btnBoxEQ_Arr[6] = btnBoxEQ7;
            btnBoxEQ_Arr[7] = btnBoxEQ8;
            btnBoxEQ_Arr[8] = btnBoxEQ9;
            btnBoxEQ_Arr[9] = btnBoxEQ10;
            btnBoxEQ_Arr[10] = btnBoxEQ11;
            btnBoxEQ_Arr[11] = btnBoxEQ12;
            btnBoxEQ_Arr[12] = btnBoxEQ13;
            btnBoxEQ_Arr[13] = btnBoxEQ14;
            btnBoxEQ_Arr[14] = btnBoxEQ15;
            btnBoxEQ_Arr[15] = btnBoxEQ16;
            btnBoxEQ_Arr[16] = btnBoxEQ17;
            btnBoxEQ_Arr[17] = btnBoxEQ18;
            btnBoxEQ_Arr[18] = btnBoxEQ19;
            btnBoxEQ_Arr[19] = btnBoxEQ20;
            btnBoxEQ_Arr[20] = btnBoxEQ21;
            btnBoxEQ_Arr[21] = btnBoxEQ22;
            btnBoxEQ_Arr[22] = btnBoxEQ23;
            btnBoxEQ_Arr[23] = btnBoxEQ24;

            // Mag Setting
            lblBoxM_Arr[0] = lblBoxM1;
            lblBoxM_Arr[1] = lblBoxM2;
            lblBoxM_Arr[2] = lblBoxM3;
            lblBoxM_Arr[3] = lblBoxM4;
            lblBoxM_Arr[4] = lblBoxM5;
            lblBoxM_Arr[5] = lblBoxM6;
            lblBoxM_Arr[6] = lblBoxM7;
            lblBoxM_Arr[7] = lblBoxM8;
            lblBoxM_Arr[8] = lblBoxM9;
            lblBoxM_Arr[9] = lblBoxM10;
            lblBoxM_Arr[10] = lblBoxM11;
            lblBoxM_Arr[11] = lblBoxM12;
            lblBoxM_Arr[12] = lblBoxM13;
            lblBoxM_Arr[13] = lblBoxM14;
            lblBoxM_Arr[14] = lblBoxM15;
            lblBoxM_Arr[15] = lblBoxM16;
            lblBoxM_Arr[16] = lblBoxM17;
            lblBoxM_Arr[17] = lblBoxM18;
            lblBoxM_Arr[18] = lblBoxM19;
            lblBoxM_Arr[19] = lblBoxM20;
            lblBoxM_Arr[20] = lblBoxM21;
            lblBoxM_Arr[21] = lblBoxM22;
            lblBoxM_Arr[22] = lblBoxM23;
            lblBoxM_Arr[23] = lblBoxM24;

            // Label
            lblBoxA_Arr[0] = lblBoxA1;
            lblBoxA_Arr[1] = lblBoxA2;
            lblBoxA_Arr[2] = lblBoxA3;
            lblBoxA_Arr[3] = lblBoxA4;
            lblBoxA_Arr[4] = lblBoxA5;
            lblBoxA_Arr[5] = lblBoxA6;
            lblBoxA_Arr[6] = lblBoxA7;
            lblBoxA_Arr[7] = lblBoxA8;
            lblBoxA_Arr[8] = lblBoxA9;
            lblBoxA_Arr[9] = lblBoxA10;
            lblBoxA_Arr[10] = lblBoxA11;
            lblBoxA_Arr[11] = lblBoxA12;
            lblBoxA_Arr[12] = lblBoxA13;
            lblBoxA_Arr[13] = lblBoxA14;
            lblBoxA_Arr[14] = lblBoxA15;
            lblBoxA_Arr[15] = lblBoxA16;
            lblBoxA_Arr[16] = lblBoxA17;
            lblBoxA_Arr[17] = lblBoxA18;
            lblBoxA_Arr[18] = lblBoxA19;
            lblBoxA_Arr[19] = lblBoxA20;
            lblBoxA_Arr[20] = lblBoxA21;
            lblBoxA_Arr[21] = lblBoxA22;
            lblBoxA_Arr[22] = lblBoxA23;
            lblBoxA_Arr[23] = lblBoxA24;

            // Polarity
            tbPlArr[0, 0] = tbDistFrPl1;
            tbPlArr[0, 1] = tbDistRrPl1;
            tbPlArr[0, 2] = tbHeightFrPl1;
            tbPlArr[0, 3] = tbHeightRrPl1;
            tbPlArr[1, 0] = tbDistFrPl2;
            tbPlArr[1, 1] = tbDistRrPl2;
            tbPlArr[1, 2] = tbHeightFrPl2;
            tbPlArr[1, 3] = tbHeightRrPl2;
            tbPlArr[2, 0] = tbDistFrPl3;
            tbPlArr[2, 1] = tbDistRrPl3;
            tbPlArr[2, 2] = tbHeightFrPl3;
            tbPlArr[2, 3] = tbHeightRrPl3;
            tbPlArr[3, 0] = tbDistFrPl4;
            tbPlArr[3, 1] = tbDistRrPl4;
            tbPlArr[3, 2] = tbHeightFrPl4;
            tbPlArr[3, 3] = tbHeightRrPl4;

            // Initialized lbBox
            strBoxTypes = strBoxTypesTM;
            int count = strBoxTypes.Length;
            int i, j;
            for (i = 0; i < 24; i++) {
                // Storing the row index in Tag lets one shared event handler find which box raised
                // the event by reading sender.Tag.
                cbBoxArr[i].Tag = i;
                tbSA_Arr[i].Tag = i;
                vsbSA_Arr[i].Tag = i;

                cbBoxArrA[i].Tag = i;
                tbSA_ArrA[i].Tag = i;
                vsbSA_ArrA[i].Tag = i;

                _tbBoxAttEdArr[i].Tag = i;
                vsbBoxAttArr[i].Tag = i;
                btnBoxEQ_Arr[i].Tag = i;
                lblBoxM_Arr[i].Tag = i;
                lblBoxA_Arr[i].Tag = i;

                // Clearing first means a second call to InitControls replaces the items instead of
                // adding a second copy of every type.
                cbBoxArr[i].Items.Clear();
                cbBoxArrA[i].Items.Clear();
                
                for (j = 0; j < count; j++) {
                    cbBoxArr[i].Items.Add(strBoxTypes[j]);
                    cbBoxArrA[i].Items.Add(strBoxTypes[j]);
                }

                // Three labels are created per box with no parent control. Only lblBoxTypes gets
                // the click handler, and that handler has an empty body.
                lblBoxTypes[i] = new Label() {Tag = i};
                lblBoxAngles[i] = new Label() {Tag = i};
                lblBoxLabels[i] = new Label() { Tag = i };
                lblBoxTypes[i].MouseClick += new MouseEventHandler(this.LAC_MouseClick);
            }

            count = strBoxTypes.Length;
            for (j = 0; j < count; j++) {
                lbBox.Items.Add(strBoxTypes[j]);
                lbBoxA.Items.Add(strBoxTypes[j]);
            }
            // Rows are 93% of the combo item height, truncated toward zero. For example, an item
            // height of 16 gives 16 × 0.93 = 14.88, stored as 14.
            lbBoxA.ItemHeight = (int)(cbBox1A.ItemHeight * 0.93);
            lbBox.ItemHeight = lbBoxA.ItemHeight;
            // The list is made tall enough for every type plus half a row of padding. With 10
            // types and a row height of 14, the height is 14 × 10 + 7 = 147.
            lbBox.Height = lbBox.ItemHeight * count + lbBox.ItemHeight/2;
            lbBoxA.Height = lbBoxA.ItemHeight * count + lbBoxA.ItemHeight/2;

            for (i = 0; i < 23; i++) {
                cbFrameArr[i].Tag = i;
                lblFrameArr[i].Tag = i;
            }

            for (i = 0; i < 4; i++) {
                for (j = 0; j < 4; j++) {
                    // A new two-element array is allocated for every cell so each Tag keeps its
                    // own [row, column] pair. If one array were reused, all sixteen Tags would
                    // point at the same object and would read [3, 3] after the loop.
                    nInd2 = new int[2];
                    nInd2[0] = i;
                    nInd2[1] = j;
                    tbPlArr[i,j].Tag = nInd2;
                }
            }
        }
        #endregion

        #region Function
        private void LAC_MouseClick(object sender, MouseEventArgs e) {
            
        }

        /// <summary>
        /// Tries the library in the executable's folder first and falls back to the path stored in
        /// SpData.Path. It then runs InitLACAppData, resolves the remaining exports, reads the
        /// version and sizes the message array. Any failure shows a message box and returns false.
        /// </summary>
        private bool DllLoad() {
            // 실행 파일 경로에서 라이브러리(LACprima.dll)를 불러 온다.
            string strDllPath = Application.StartupPath + "\\LACprima.dll";
            hDll = LoadLibrary(strDllPath);
            IntPtr fpInit;

            if (hDll == IntPtr.Zero) { // 라이브러리를 불러오지 못 했을 경우...
                // The fallback path comes from SpData.Path as it was before this call. If that
                // load also returns a zero handle, loading stops here.
                hDll = LoadLibrary(SpData.Path); // Path에 적힌 라이브러리로 라이브러리 로드를 시도한다.
                if (hDll == IntPtr.Zero) {
                    MessageBox.Show("ERROR - LoadLibrary");
                    return false;
                }
            }
            else{
                // The path is saved only when the executable-folder load succeeds, so later runs
                // can fall back to it.
                SpData.Path = strDllPath;
            }

            // Get address of the InitLACAppData function
            fpInit = GetProcAddress(hDll, "InitLACAppData"); // 라이브러리의 InitLACAppData 함수를 가져온다.
            if (fpInit == IntPtr.Zero) { // 함수를 찾지 못했을 경우 ...
                MessageBox.Show("Failed to find InitLACAppData function");
                return false;
            }

            // Execute the InitLACAppData function
            pInitLACAppData fpInit_fm = (pInitLACAppData)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(fpInit, typeof(pInitLACAppData));
            fpInit_fm.Invoke(); // InitLACAppData 함수를 실행한다.

            // getting exported Funcs
            if (!GetExportedFuncs(hDll)) {  // 라이브러리에서 import할 함수들이 실패했을 경우 ...
                // Frees the handle when the exported functions cannot all be fetched, then reports
                // failure.
                FreeLibrary(hDll);
                return false;
            }

            // 라이브러리 버전을 구한다.
            nDllVersion = GetVersionDLL != null ? GetVersionDLL() : 0;
            
            // The message array holds the library's count plus 8 ints. For example, a count of 538
            // gives 546 slots, exactly the indices 0–545 that DLLInit writes. A negative count
            // makes new int[] throw OverflowException, which lands in the catch block and returns
            // false.
            int nPg3 = GetDataValue != null ? GetDataValue() : 0;
            try {
                SpData.IPValue = new int[nPg3 + 8];
                SpData.nIPV = nPg3 + 8; // 메시지용 배열의 크기
            } catch (System.Exception) {
                MessageBox.Show("DLLInit: Memory Error", "DLLInit",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// Fills SpData.IPValue with per-box data, adds a sum at index 545 and sends the block to
        /// the library. It returns early without doing anything when PM_IMPORT_HACK is set or
        /// bDataInint is false.
        /// </summary>
        private unsafe void DLLInit(bool bDataInint) {
            if (PM_IMPORT_HACK)
                return;

            // 상수 초기화 부분은 편의성을 위함. PM이 Direct유형으로 전환되면 IPValue 직접 할당 가능.
            if (!bDataInint)
                return;

            // Index 0 holds the block length, 546, which matches the last index written, 545, plus
            // one.
            SpData.IPValue[0] = 546; // size(in 2Bytes)
            SpData.IPValue[1] = 7497046; // 버전?
            // Clears indices 2 through 544. Index 545 is not cleared because it is overwritten by
            // the sum at the end.
            Array.Clear(SpData.IPValue, 2, 543); // 시작 위치부터 몇 개를 Clean(?)

            // Index 2 carries the active box count. The per-box loop below still fills all 24
            // slots whatever this count is.
            SpData.IPValue[2] = _nBoxNum;
            SpData.IPValue[3] = 1; // fixed
            SpData.IPValue[4] = 1; // fixed
            SpData.IPValue[5] = 0; // fixed

            float fWCSPath = 0.0f;
            bool bPol = false;
            int i;
            for (i = 0; i < 24; i++)
            {
                /////////////////
                // Angle
                /////////////////
                if (i == 0) { // first box
                    // Angles are stored as truncated tenths of a degree. The first box takes the
                    // negated SA1, so an SA1 of 5.25 is stored as -52. Later boxes use SA_deg[i],
                    // so 12.37 is stored as 123.
                    SpData.IPValue[6] = (int)(-SA1 * 10);
                }
                else {
                    SpData.IPValue[6 + i] = (int)(SA_deg[i] * 10);	// in 0.1 deg
                }

                /////////////////
                // Att
                /////////////////
                if (!IsTopBox(_dataTM[i])) {
                    if (_subMode == "X") // X 모드인 경우 Polarity
                        bPol = _bdat.bPolarity[i];
                    else // SpkAngleAttenMenu인 경우 Radiation
                        bPol = !_bdat.bOrientation[i];
                }
            
                if (!bPol) // + box
                {
                    // The delay is rounded by adding 0.5 before truncation, so a Del of 1.2345
                    // gives 1234.5 + 0.5, stored as 1235.
                    SpData.IPValue[34 + i] = (int)(_bdat.Att[i] * 10); // in 0.1dB
                    SpData.IPValue[62 + i] = (int)(_bdat.Del[i] * 1000 + 0.5);	// in us
                    // Resetting the path to zero makes the next "-" box compute a fresh path value
                    // instead of reusing an earlier one.
                    fWCSPath = 0.0f;
                }
                else // - box
                {
                    // "-" boxes subtract a fixed offset before scaling: 3.8 for VTX_G28 and 4.2
                    // for every other type. For example, an Att of 10 becomes about (10 − 4.2) ×
                    // 10 = 58 before truncation.
                    if (_dataTM[i] == BoxTypes.VTX_G28)
                        SpData.IPValue[34 + i] = (int)((_bdat.Att[i] - 3.8) * 10); // in 0.1dB, but inverted
                    else
                        SpData.IPValue[34 + i] = (int)((_bdat.Att[i] - 4.2) * 10); // in 0.1dB, but inverted

                    // The extra path is computed only while fWCSPath is still zero, so consecutive
                    // "-" boxes reuse the first one's value until a "+" box resets it. The path is
                    // the box depth divided by 343; in feet mode the depth is first divided by
                    // M2Ft. When a VTX_S28 sits next to a VT4880 or VT4880A, a fixed amount is
                    // subtracted from the depth first.
                    if (fWCSPath == 0.0f && i > 0)
                    {
                        if (_dataTM[i] == BoxTypes.VTX_S28 && (_dataTM[i - 1] == BoxTypes.VT4880 || _dataTM[i - 1] == BoxTypes.VT4880A)) {
                            if (UnitsFeet) {
                                fWCSPath = (BoxDepth[i] - 0.27083334f) / M2Ft / 343f;
                            }
                            else fWCSPath = (BoxDepth[i] - 0.08254597f) / 343f;		// in mm/(m/s)
                        }
                        else if (UnitsFeet)
                            fWCSPath = BoxDepth[i] / M2Ft / 343;
                        else fWCSPath = BoxDepth[i] / 343;		// in mm/(m/s)
                    }
                    
                    // This second check looks at the following box instead of the previous one. It
                    // runs only if the first check left the path at zero, for example at i == 0 or
                    // when the depth gives 0. It stops at _nBoxNum - 1 so it never reads a
                    // neighbour past the last active box.
                    if (fWCSPath == 0.0f && i < _nBoxNum - 1)
                    {
                        if (_dataTM[i] == BoxTypes.VTX_S28 && (_dataTM[i + 1] == BoxTypes.VT4880 || _dataTM[i + 1] == BoxTypes.VT4880A)) {
                            if (UnitsFeet) {
                                fWCSPath = (BoxDepth[i] - 0.27083334f) / M2Ft / 343f;
                            }
                            else fWCSPath = (BoxDepth[i] - 0.08254597f) / 343f;		// in mm/(m/s)
                        }
                        else if (UnitsFeet) {
                            fWCSPath = BoxDepth[i] / M2Ft / 343;
                        }
                        else fWCSPath = BoxDepth[i] / 343;		// in mm/(m/s)
                    }
                    
                    // The path is scaled by 1000 and added to Del before the usual rounding to
                    // microseconds. For example, a metric depth of 0.5 with a Del of 0 gives 0.5 /
                    // 343 × 1000 × 1000 + 0.5, stored as 1458.
                    SpData.IPValue[62 + i] = (int)((_bdat.Del[i] + fWCSPath * 1000) * 1000 + 0.5);	// in us
                }

                /////////////////
                // Box Model #
                /////////////////
                int nM = GetBoxModelNum(_dataTM[i]);
                // Both CS variants send the model number of their base type, so the library sees
                // the same model for VTX_V25_CS and VTX_V25, and likewise for the II pair.
                if (_dataTM[i] == BoxTypes.VTX_V25_CS) { // vtx-V25CS
                    nM = GetBoxModelNum(BoxTypes.VTX_V25);
                }
                else if (_dataTM[i] == BoxTypes.VTX_V25_II_CS) { // vtx-V25-IICS
                    nM = GetBoxModelNum(BoxTypes.VTX_V25_II);
                }
                SpData.IPValue[90 + i] = nM;

                /////////////////
                // Except Eq
                /////////////////
                UnAttSt b = new UnAttSt();
                // The polarity and orientation flags for all 24 boxes are packed only on the first
                // pass. One byte per box is written into b.ch and sent as the seven integers of
                // b.lL, at indices 290–296 and 300–306.
                if (i == 0) {
                    for (int j = 0; j < 24; j++)
                        if (_bdat.bPolarity[j])	b.ch[j] = 1;
                        else b.ch[j] = 0;

                    for (int j = 0; j < 7; j++) // Internal Polarity
                        SpData.IPValue[290 + j] = b.lL[j];

                    for (int j = 0; j < 24; j++)
                        if (_bdat.bOrientation[j]) b.ch[j] = 1;
                        else b.ch[j] = 0;

                    for (int j = 0; j < 7; j++) // External Polarity
                        SpData.IPValue[300 + j] = b.lL[j];
                }

                // Frame Set
                for (int j = 0; j < 27; j++)
                    b.ch[j] = nEqAttFr[i, j];

                for (int j = 0; j < 7; j++)
                    SpData.IPValue[118 + i * 7 + j] = b.lL[j];

                // GrooupSet
                GroopBitSt kk = new GroopBitSt();

                for (int j = 0; j < 8; j++)
                    kk.lL[j] = 0;

                if (_nEqSlGroup[i, 0].bGroup) GrBitSet(kk.Groop0, _nEqSlGroup[i, 0].bSlNum);
                if (_nEqSlGroup[i, 1].bGroup) GrBitSet(kk.Groop1, _nEqSlGroup[i, 1].bSlNum);
                if (_nEqSlGroup[i, 2].bGroup) GrBitSet(kk.Groop2, _nEqSlGroup[i, 2].bSlNum);
                if (_nEqSlGroup[i, 3].bGroup) GrBitSet(kk.Groop3, _nEqSlGroup[i, 3].bSlNum);
                if (_nEqSlGroup[i, 4].bGroup) GrBitSet(kk.Groop4, _nEqSlGroup[i, 4].bSlNum);
                if (_nEqSlGroup[i, 5].bGroup) GrBitSet(kk.Groop5, _nEqSlGroup[i, 5].bSlNum);
                if (_nEqSlGroup[i, 6].bGroup) GrBitSet(kk.Groop6, _nEqSlGroup[i, 6].bSlNum);
                if (_nEqSlGroup[i, 7].bGroup) GrBitSet(kk.Groop7, _nEqSlGroup[i, 7].bSlNum);
                for (int j = 0; j < 8; j++)
                    SpData.IPValue[314 + i * 8 + j] = kk.lL[j];
            }

            // Adds indices 2 through 544 and stores the result at 545. Any int overflow wraps
            // silently in C#'s default unchecked context.
            int j2 = 0;
            for (i = 2; i < 545; i++)
                j2 += SpData.IPValue[i];
            SpData.IPValue[545] = j2;

            // Each delegate is called only when the library export was found; a null delegate is
            // skipped by the ?. operator. The block is sent before the EQ data.
            SetSpData?.Invoke(SpData.IPValue); // Send Driver and Box Data
            SetEQData?.Invoke(GainEQ); // ... 이거 먼저 보내면 라이브러리 내에 연산용 변수가 초기화 됨

            // save parameter data (for speaker position calculation)
            if (!UnitsFeet) {
                Box[] arrTemp = new Box[24];
                for (i = 0; i < 24; i++) {
                    arrTemp[i].X_top_of_box = Boxes[i].X_top_of_box * M2Ft;
                    arrTemp[i].Y_top_of_box = Boxes[i].Y_top_of_box * M2Ft;
                    arrTemp[i].X_bottom_of_box = Boxes[i].X_bottom_of_box * M2Ft;
                    arrTemp[i].Y_bottom_of_box = Boxes[i].Y_bottom_of_box * M2Ft;
                    arrTemp[i].X_center_point = Boxes[i].X_center_point * M2Ft;
                    arrTemp[i].Y_center_point = Boxes[i].Y_center_point * M2Ft;
                    arrTemp[i].X_top_of_aperture = Boxes[i].X_top_of_aperture * M2Ft;
                    arrTemp[i].Y_top_of_aperture = Boxes[i].Y_top_of_aperture * M2Ft;
                    arrTemp[i].X_bottom_of_aperture = Boxes[i].X_bottom_of_aperture * M2Ft;
                    arrTemp[i].Y_bottom_of_aperture = Boxes[i].Y_bottom_of_aperture * M2Ft;
                }

                SetBoxesCoords?.Invoke(arrTemp);
                // Returning here stops the unscaled Boxes array from being sent as well; only feet
                // mode reaches the final call.
                return;
            }
            SetBoxesCoords?.Invoke(Boxes);
        }
        #endregion
    }
}
