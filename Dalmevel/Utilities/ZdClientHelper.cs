namespace Dalmevel.Utilities
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Provides access to miscellaneous helper functions related to the Dalmevel client
    /// application.
    /// </summary>
    public class ZdClientHelper
    {
        /// <summary>
        /// opens a PDF using acrobat.
        /// </summary>
        /// <param name="fileName">1000039=Document {0} does not exist</param>
        public static void OpenSelectedPDFFile( string fileName )
        {
            try
            {

                string file_ext;

                // Only files whose extension is ".pdf" in any letter case are opened; any other
                // file returns silently with no error.
                file_ext = Path.GetExtension( fileName );

                if( string.Compare( file_ext.ToLower(), ".pdf" ) != 0 )
                {
                    return;
                }

                Process acrobat = new Process();

                // Started through the shell association for the file, so whatever viewer is
                // registered for PDF opens it.
                acrobat.StartInfo.FileName = fileName; // we need the full path to the pdf file
                if( System.IO.File.Exists( acrobat.StartInfo.FileName ) == false )
                {
                    throw (new System.ApplicationException( String.Format( Core.Translator.GetTranslatedString( "errormsg.docdontexist" ), acrobat.StartInfo.FileName ) ));
                }
                // Start returns false when no new process is created, for example when an existing
                // viewer takes the file; the file is still opened in that case.
                acrobat.Start();

            }
            catch( Exception ex )
            {
                // Only these three types are swallowed. Everything else is rethrown with its
                // original stack, including the ApplicationException raised above.
                if( ex is IOException || ex is ArgumentException || ex is System.ComponentModel.Win32Exception )
                {
                    // Ignore these error, just means there is more than one instance of 
                    // Acrobat running. The webled version of Acrobat launches another 
                    // process and then terminates, making Start return true. 
                }
                else
                {
                    throw;
                }
            }
        }

    }
}
