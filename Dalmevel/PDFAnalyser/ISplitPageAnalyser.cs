/*
 * Contract for analysers that return the split pages of a PDF file.
 */
namespace Dalmevel.PDFAnalyser
{
    public interface ISplitPageAnalyser
    {
        AnalyserResults FindSplitPages(string fileName);
    }
}
