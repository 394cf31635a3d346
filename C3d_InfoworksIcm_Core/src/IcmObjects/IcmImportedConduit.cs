/*
 * Pairs a conduit name with its imported HwConduitImport record; both are set by the constructor
 * and can be reassigned later.
 */
using C3d_InfoworksIcm_Core.IcmCsvObjects;

namespace C3d_InfoworksIcm_Core.IcmObjects;

public class IcmImportedConduit
{
    public HwConduitImport HwConduit { get; set; }

    public string Name { get; set; }

    public IcmImportedConduit(string name, HwConduitImport hwConduit)
    {
        Name = name;
        HwConduit = hwConduit;
    }
}
