/*
 * Turns each operation of the Applications interface into one call of the inherited call with its
 * code from eApplicationsFunctionCodes. Arguments are written through the callback, and results
 * are read from what call returns.
 */
using Selrelix.SOLLALIO.EmbeddedORB;

namespace SOLLALIO.StdInterfaces.Applications {
    /// <summary>
    /// Client proxy of the device's Applications interface.
    /// </summary>
    public class ApplicationsStub : ORB_Stub
    {
        public void eraseFileSystem() => call((int)eApplicationsFunctionCodes.eApplicationsFC_eraseFileSystem);

        public void writeFileSystem(uint offset, byte[] data)
        {
            call((int)eApplicationsFunctionCodes.eApplicationsFC_writeFileSystem, arguments =>
            {
                // The arguments go in this order: the offset, then the byte count, then the bytes.
                arguments.Write(offset);
                arguments.Write(data.Length);
                arguments.Write(data);
            });
        }

        public int getNumOfApplications()
        {
            return call((int)eApplicationsFunctionCodes.eApplicationsFC_getNumOfApplications).ReadInt32();
        }

        public string getApplicationName(byte index)
        {
            return call((int)eApplicationsFunctionCodes.eApplicationsFC_getApplicationName, arguments => arguments.Write(index)).ReadString();
        }

        /// <summary>
        /// This property is write-only, and each assignment is one remote call.
        /// </summary>
        public string TargetApplicationName
        {
            set { call((int)eApplicationsFunctionCodes.eApplicationsFC_set_TargetApplicationName, arguments => arguments.Write(value)); }
        }

        public void flashTargetApplication() => call((int)eApplicationsFunctionCodes.eApplicationsFC_flashTargetApplication);

        /// <summary>Progress of flashTargetApplication from 0.0 to 1.0.</summary>
        public float ProgressBar => call((int)eApplicationsFunctionCodes.eApplicationsFC_get_ProgressBar).ReadSingle();
    }
}
