/*
 * Holds an array of library file records, each giving a file path, a size and two flags,
 * ForceReload and Keep.
 */
namespace BrinoFen
{
    using System.Xml.Serialization;
    public class TALVONIAStudioLibraryImport
    {
        public  TALVONIAStudioFile[] Library;
        public struct TALVONIAStudioFile
        { 
             public string FilePath; 
             public long FileSize;
             public bool ForceReload;
             public bool Keep; 
        }
    }
}
