using System;
using System.IO;

namespace CWXmlStack
{
    /// <summary>
    /// Folders the server saves received reports in, one set for the checkweigher and one for
    /// the metal detector.
    /// </summary>
    public class CWXmlSaveSettings
    {
        public string ewkReportFolderPath = "";
        public string productTypeFolderPath = "";
        public string ewkReportFolderPathMD = "";
        public string productTypeFolderPathMD = "";

        /// <summary>
        /// Saves the report into a new file in &lt;folder&gt;\&lt;docType&gt;\ when save is set.
        /// </summary>
        /// <param name="module">native server module the report came from</param>
        /// <param name="report">received report</param>
        /// <param name="ip">address of the sender, part of the file name</param>
        /// <param name="docType">report type, the name of the subfolder</param>
        /// <param name="save">whether to save at all</param>
        /// <param name="isMD">true for the metal detector folders</param>
        /// <returns>true if the report was saved</returns>
        public bool saveIfSpecifiedServer(IntPtr module, CWXmlDataWrapper report, string ip, string docType, bool save, bool isMD)
        {
            if (!save)
            {
                return false;
            }

            string folder;
            if (docType == "Producttype")
            {
                folder = isMD ? productTypeFolderPathMD : productTypeFolderPath;
            }
            else
            {
                folder = isMD ? ewkReportFolderPathMD : ewkReportFolderPath;
            }

            string dir = Path.Combine(folder, docType);
            Directory.CreateDirectory(dir);

            string name = docType + "_" + ip + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            string file = Path.Combine(dir, name + ".xml");
            for (int i = 1; File.Exists(file); i++)
            {
                file = Path.Combine(dir, name + "_" + i + ".xml");
            }
            File.WriteAllText(file, report.toXmlString());
            return true;
        }
    }
}
