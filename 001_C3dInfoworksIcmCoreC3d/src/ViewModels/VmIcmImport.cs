using System;
using System.Collections.Generic;
using System.ComponentModel;
using C3d_InfoworksIcm_Core.IcmCsvHandler;
using C3d_InfoworksIcm_Core.IcmObjects;

namespace C3d_InfoworksIcm_CoreUi.ViewModels
{
	public class VmIcmImport : INotifyPropertyChanged
	{
		public bool CreateAndImportPropertySets { get; set; }
		public IntPtr WindowHandle { get; set; }
		public string DocName { get; set; }
		public bool ProceedProcess { get; set; }
		public bool ExitWithoutImport { get; set; }
		public bool ImportMode { get; set; }
		public string UpdateNetworkName { get; set; }
		public string NetworkName { get; set; }
		public string CsvReadPath { get; set; }
		public List<CsvProperty> NodePropertyList { get; set; }
		public List<CsvProperty> ConduitPropertyList { get; set; }
		public List<string> ImportPipeErrors { get; set; }
		public List<string> ImportStructureErrors { get; set; }
		public List<IcmImportedNode> IcmImportedNodes { get; set; }
		public List<IcmImportedConduit> IcmImportedConduits { get; set; }

		public void PerformImport()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
