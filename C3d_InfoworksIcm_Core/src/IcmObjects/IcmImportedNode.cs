/*
 * Pairs a node name with its imported HwNodeImport record; both are set by the constructor and can
 * be reassigned.
 */
using C3d_InfoworksIcm_Core.IcmCsvObjects;

namespace C3d_InfoworksIcm_Core.IcmObjects;

public class IcmImportedNode
{
    public HwNodeImport HwNode { get; set; }

    public string Name { get; set; }

    public IcmImportedNode(string name, HwNodeImport hwNode)
    {
        Name = name;
        HwNode = hwNode;
    }
}
