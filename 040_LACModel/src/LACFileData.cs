/*
 * Top-level container bundling file metadata with project, SGF and QR payloads. The parameterised
 * constructor builds every part, while the parameterless one leaves them all null.
 */
using LACModel.SGFData;

namespace LACModel
{
    public class LACFileData
    {
        public string FileType { get; set; }
        public int ContainerVersion { get; set; }
        public FilePickerData FilePickerData { get; set; }
        public ProjectData ProjectData { get; set; }
        public SgfData SgfData { get; set; }
        public QRData QRData { get; set; }

        public LACFileData()
        {
        }

        /// <summary>
        /// Each argument goes to its part's constructor, where null becomes an empty string or a
        /// new SGFModel; QRData always starts empty.
        /// </summary>
        public LACFileData(string author = null, string description = null, string dateCreated = null,
            string projectData = null, SGFModel sgfData = null)
        {
            FileType = "TalvitraProContainerFileFormat";
            ContainerVersion = 1;

            FilePickerData = new FilePickerData(author, description, dateCreated);
            ProjectData = new ProjectData(projectData);
            SgfData = new SgfData(sgfData);
            QRData = new QRData();
        }
    }
}
