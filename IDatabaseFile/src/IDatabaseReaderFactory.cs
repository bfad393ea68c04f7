/*
 * Abstract factory whose subclasses create an IDatabaseReader from creation parameters and a key
 * string.
 */
#region Using directives

using Forensic.FileCommon;
using SysFile;

#endregion

namespace IDatabaseFile
{
    public abstract class IDatabaseReaderFactory : ISysFileReaderFactory
    {
        public abstract IDatabaseReader CreateInstance(CreateDatabaseParams p_ObjCreateParams, string p_strkey);
    }
}
