// Stand-in for the maker's licence provider, which cannot be had here. It grants no licence:
// LicenseManager.Validate(typeof(Resizer), ...) therefore throws LicenseException.
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms
{
    public class DraterioLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
