// Stand-in for ADOX.CatalogClass, the Windows COM catalog that creates Microsoft Access
// databases. There is no Jet/ACE engine outside Windows, so Create always refuses; only the
// MSAccess store type, which no caller of this program uses, reaches it.
using System;

namespace ADOX
{
    public class CatalogClass
    {
        public object Create(string p_strConnectionString)
        {
            throw new PlatformNotSupportedException("Microsoft Access databases can only be created on Windows.");
        }
    }
}
