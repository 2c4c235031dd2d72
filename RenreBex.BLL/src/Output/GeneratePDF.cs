/*
 * Renders a PDF by running the FOP command-line tool through a hidden cmd.exe process, with an XML
 * data file and an XSL stylesheet fetched from cloud storage. Generate first checks that the
 * stylesheet path stays inside Files\Reports\Input and the PDF path inside Files\Reports\Output.
 * It then downloads the stylesheet, deletes any earlier PDF, runs FOP, and removes the stylesheet.
 * IsInFolder guards the paths and SanitizeCommandValue the values placed in the command line.
 */
using RenreBex.Common;
using RenreBex.Common.Output;
using RenreBex.DAL.Output;
using System;
using System.Diagnostics;
using System.IO;

namespace RenreBex.BLL.Output
{
    public class GeneratePDF
    {
        /// <summary>
        /// Returns the PDF path, or an empty string when a path leaves its folder, the stylesheet
        /// is not available, or the FOP process fails to start or to write the PDF.
        /// </summary>
        public string Generate(string template, string xmlFile, string opFileName, AwsCloud objAWSCloud)
        {
            string outputFile = "";

            // The template "Sales" maps to Input\XSL_Sales.xsl, and the output name "Q1" maps to
            // Output\Q1.pdf.
            var styleSheetPath = AppDomain.CurrentDomain.BaseDirectory;
            styleSheetPath = Path.Combine(styleSheetPath, "Files");
            styleSheetPath = Path.Combine(styleSheetPath, "Reports");
            string styleSheetFile = Path.Combine(styleSheetPath, "Input");
            string inputFolder = styleSheetFile;
            styleSheetFile = Path.Combine(styleSheetFile, "XSL_" + template + ".xsl");
            string pdfFilePath = Path.Combine(styleSheetPath, "Output");
            string outputFolder = pdfFilePath;
            pdfFilePath = Path.Combine(pdfFilePath, opFileName + ".pdf");

            // A template or file name whose ".." segments escape its folder returns "" before
            // anything is downloaded or run.
            if (!IsInFolder(inputFolder, styleSheetFile) || !IsInFolder(outputFolder, pdfFilePath))
            {
                return outputFile;
            }

            string fOPPath = Helper.OutputConfig.FOPPath;
            // The path is built with a backslash, giving <FOPPath>\conf\fop_custom.xml.
            string fOPConfigFile = fOPPath + @"\conf\" + "fop_custom.xml";

            if (objAWSCloud.DownloadXSLFile("XSL_" + template + ".xsl", styleSheetFile))
            {
                if (File.Exists(styleSheetFile))
                {
                    try
                    {
                        int exitCode;
                        using (System.Diagnostics.Process Process = new System.Diagnostics.Process())
                        {
                            // Redirecting the standard streams requires UseShellExecute to be
                            // false.
                            Process.StartInfo.UseShellExecute = false;
                            Process.StartInfo.RedirectStandardOutput = true;
                            Process.StartInfo.RedirectStandardError = true;
                            Process.StartInfo.WorkingDirectory = Helper.OutputConfig.FOPCmdWorkingDirectory;

                            Process.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "cmd.exe");
                            Process.StartInfo.RedirectStandardInput = true;
                            Process.StartInfo.CreateNoWindow = true;
                            Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                            // Deleting the old PDF first means that File.Exists after the run
                            // reflects only this run's output.
                            if (File.Exists(pdfFilePath))
                            {
                                File.Delete(pdfFilePath);
                            }
                            Process.Start();
                            // Reading output and error asynchronously keeps both pipes drained, so
                            // FOP cannot stall on a full buffer while WaitForExit waits. No
                            // handlers are attached, so the lines are discarded.
                            Process.BeginOutputReadLine();
                            Process.BeginErrorReadLine();
                            // The commands go to cmd through stdin. Changing to the FOP folder
                            // lets the bare "fop" command be found there.
                            Process.StandardInput.WriteLine("cd " + fOPPath);
                            Process.StandardInput.WriteLine("fop -c \"" + SanitizeCommandValue(fOPConfigFile) + "\" -xml \"" + SanitizeCommandValue(xmlFile) + "\" -xsl \"" + SanitizeCommandValue(styleSheetFile) + "\" -pdf \"" + SanitizeCommandValue(pdfFilePath) + "\"");
                            // "exit %ERRORLEVEL%" makes cmd's exit code equal FOP's, which is then
                            // read from ExitCode.
                            Process.StandardInput.WriteLine("exit %ERRORLEVEL%");
                            Process.WaitForExit();
                            exitCode = Process.ExitCode;
                        }


                        // The path is returned only when FOP exited successfully and the PDF exists.
                        outputFile = (exitCode == 0 && File.Exists(pdfFilePath)) ? pdfFilePath : "";
                        try
                        {
                            // The downloaded stylesheet is removed after use. A failed delete is
                            // ignored.
                            File.Delete(styleSheetFile);
                        }
                        catch(Exception)
                        { }

                    }
                    catch (Exception)
                    {
                        outputFile = "";
                    }
                }
                else
                {
                    outputFile = "";
                }
            }
            else
            {
                outputFile = "";
            }
            return outputFile;

        }

        private static bool IsInFolder(string folder, string path)
        {
            string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string pathFull = Path.GetFullPath(path);
            return pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removing quotes, percent signs and line breaks stops a value from closing its
        /// surrounding quotes, expanding a variable or starting a new command, so a"b%X% becomes
        /// abX. Null or empty values are returned unchanged.
        /// </summary>
        private static string SanitizeCommandValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\"", "").Replace("%", "").Replace("\r", "").Replace("\n", "");
        }
    }
}
