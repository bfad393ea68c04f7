using Forensic.FileCommon;

namespace Forensic.IFileWriter
{
    /**
     * Abstract class to allow premium versions to instantiate a specialized writer
     * */
    public abstract class IFileWriterFactory
    {
        /// <summary>
        /// Subclasses choose which concrete writer to build from the given parameters.
        /// </summary>
        public abstract IFileWriter CreateInstance(CreateWriterParams p_objCreateParam);
    }
}
