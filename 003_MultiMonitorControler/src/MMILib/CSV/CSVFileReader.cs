/*
 * Declares an empty CSVFileReader class in the MMILib.CSV namespace.
 */
namespace MMILib.CSV
{
    public class CSVFileReader
    {

    }
}
