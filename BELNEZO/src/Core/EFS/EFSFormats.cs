/*
 * Holds the EFSNodeDrop format name, set once statically; the class cannot be instantiated.
 */
namespace BELNEZO.Core.EFS
{
    public class EFSFormats
    {
        public static readonly string EFSNodeDrop;

        static EFSFormats()
        {
            EFSNodeDrop = "EFSNodeDrop";
        }

        private EFSFormats()
        {
        }
    }
}
