/*
 * Parses an SGF file, given its name, into an SGFFileParserResponse.
 */
namespace PMComponents.SystemGroupFormat
{
    internal interface ISGFParser
    {
        SGFFileParserResponse Parse(string fileName);
    }
}
