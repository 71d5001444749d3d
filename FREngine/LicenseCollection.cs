/*
 * Adds nothing to ILicenseCollection; CoClass makes new LicenseCollection() create
 * LicenseCollectionClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000106D-0000-1056-976E-008048D53AE3"), CoClass(typeof(LicenseCollectionClass))]
    public interface LicenseCollection : ILicenseCollection {
    }
}
