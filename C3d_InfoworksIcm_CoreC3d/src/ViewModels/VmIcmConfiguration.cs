using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Autodesk.AutoCAD.DatabaseServices;

using C3d_InfoworksIcm_Core;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.IcmObjects;
using C3d_InfoworksIcm_Core.Logger;

using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_CoreC3d.C3D;

using C3d_InfoworksIcm_CoreUi.UiEvents.CommandEvents;

using ErrorCodeEnums = C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;
using ICommand = System.Windows.Input.ICommand;

namespace C3d_InfoworksIcm_CoreC3d.ViewModels
{
	/// <summary>
	/// View model for the part mapping configuration. It holds one record per parts list, each
	/// mapping its pipe families to a conduit shape and material and its structure families to a
	/// node type and flood type, and keeps them in the drawing as XML.
	/// </summary>
	public class VmIcmConfiguration : INotifyPropertyChanged
	{

		#region Public properties

		private ObservableCollection<IcmConfigPartsList> _partsLists;
		[DisplayName("PartsLists")]
		public ObservableCollection<IcmConfigPartsList> PartsLists
		{
			get => _partsLists;
			set
			{
				_partsLists = value;
				OnPropertyChanged(nameof(PartsLists));
			}
		}

		public IntPtr WindowHandle { get; set; }
		#endregion Public properties


		#region Construction

		public VmIcmConfiguration()
		{
			PartsLists = new ObservableCollection<IcmConfigPartsList>();
		}

		/// <summary>
		/// Reads the configuration saved in the drawing. With syncSaveWithPartsLists it is then
		/// brought in line with the drawing's parts lists, and what changed is flagged with the
		/// error codes.
		/// </summary>
		public void InitializeVm(bool syncSaveWithPartsLists)
		{
			PartsLists = LoadFromDwg();

			if (syncSaveWithPartsLists == false)
			{
				return;
			}

			List<string> drawingHandles = new List<string>();
			foreach (ObjectId partsListId in PartsList.GetListOfPartsLists())
			{
				string handle = PartsList.GetPartsListHandle(partsListId);
				string name = PartsList.GetPartsListName(partsListId);
				drawingHandles.Add(handle);

				IcmConfigPartsList icmConfigPartsList = PartsLists.FirstOrDefault(x => x.Handle == handle);
				if (icmConfigPartsList == null)
				{
					// Not configured yet: the list and every family of it are new.
					icmConfigPartsList = new IcmConfigPartsList { Name = name, Handle = handle, ErrorCode = ErrorCodeEnums.PartsListError.NewPartsList };
					PartsLists.Add(icmConfigPartsList);
				}
				else if (icmConfigPartsList.Name != name)
				{
					icmConfigPartsList.Name = name;
					icmConfigPartsList.ErrorCode = ErrorCodeEnums.PartsListError.PartsListNameUpdated;
				}

				SyncPipeFamilies(partsListId, icmConfigPartsList);
				SyncStructureFamilies(partsListId, icmConfigPartsList);

				// A family with an incomplete mapping makes its list a configuration error.
				if (icmConfigPartsList.PipeFamilies.Any(x => x.ErrorCode == ErrorCodeEnums.PipeFamilyError.ShapeMapError || x.ErrorCode == ErrorCodeEnums.PipeFamilyError.MaterialMapError) ||
					icmConfigPartsList.StructureFamilies.Any(x => x.ErrorCode == ErrorCodeEnums.StructureFamilyError.NodeTypeError || x.ErrorCode == ErrorCodeEnums.StructureFamilyError.FloodTypeError))
				{
					icmConfigPartsList.ErrorCode = ErrorCodeEnums.PartsListError.ConfigurationError;
				}
			}

			foreach (IcmConfigPartsList icmConfigPartsList in PartsLists.Where(x => !drawingHandles.Contains(x.Handle)))
			{
				icmConfigPartsList.ErrorCode = ErrorCodeEnums.PartsListError.NotFound;
			}
		}

		/// <summary>
		/// Adds the list's new pipe families, drops the ones it no longer has, flags incomplete
		/// mappings and sorts the families.
		/// </summary>
		private static void SyncPipeFamilies(ObjectId partsListId, IcmConfigPartsList icmConfigPartsList)
		{
			List<string> familyHandles = new List<string>();
			foreach (ObjectId familyId in PartFamily.GetPipePartFamilies(partsListId))
			{
				var family = PartFamily.GetPartFamily(familyId);
				string handle = family.Handle.ToString();
				familyHandles.Add(handle);

				IcmConfigPipePartFamily configFamily = icmConfigPartsList.PipeFamilies.FirstOrDefault(x => x.Handle == handle);
				if (configFamily == null)
				{
					icmConfigPartsList.PipeFamilies.Add(new IcmConfigPipePartFamily(family.Name, handle, ConduitShape.None, "", ErrorCodeEnums.PipeFamilyError.NewFamily));
				}
				else
				{
					configFamily.PartFamily = family.Name;
					if (configFamily.IcmShape == ConduitShape.None)
					{
						configFamily.ErrorCode = ErrorCodeEnums.PipeFamilyError.ShapeMapError;
					}
					else if (string.IsNullOrEmpty(configFamily.IcmMaterial))
					{
						configFamily.ErrorCode = ErrorCodeEnums.PipeFamilyError.MaterialMapError;
					}
				}
			}

			if (icmConfigPartsList.PipeFamilies.Any(x => !familyHandles.Contains(x.Handle)))
			{
				icmConfigPartsList.ErrorCode = ErrorCodeEnums.PartsListError.PartMappingsRemoved;
			}
			icmConfigPartsList.PipeFamilies = new ObservableCollection<IcmConfigPipePartFamily>(
				icmConfigPartsList.PipeFamilies.Where(x => familyHandles.Contains(x.Handle)).OrderBy(x => x));
		}

		/// <summary>
		/// The same for structure families, whose mapping is a node type and a flood type.
		/// </summary>
		private static void SyncStructureFamilies(ObjectId partsListId, IcmConfigPartsList icmConfigPartsList)
		{
			List<string> familyHandles = new List<string>();
			foreach (ObjectId familyId in PartFamily.GetStructurePartFamilies(partsListId))
			{
				var family = PartFamily.GetPartFamily(familyId);
				string handle = family.Handle.ToString();
				familyHandles.Add(handle);

				IcmConfigStructurePartFamily configFamily = icmConfigPartsList.StructureFamilies.FirstOrDefault(x => x.Handle == handle);
				if (configFamily == null)
				{
					icmConfigPartsList.StructureFamilies.Add(new IcmConfigStructurePartFamily(family.Name, handle, NodeType.None, FloodType.None, ErrorCodeEnums.StructureFamilyError.NewFamily));
				}
				else
				{
					configFamily.PartFamily = family.Name;
					if (configFamily.IcmNodeType == NodeType.None)
					{
						configFamily.ErrorCode = ErrorCodeEnums.StructureFamilyError.NodeTypeError;
					}
					else if (configFamily.IcmFloodType == FloodType.None)
					{
						configFamily.ErrorCode = ErrorCodeEnums.StructureFamilyError.FloodTypeError;
					}
				}
			}

			if (icmConfigPartsList.StructureFamilies.Any(x => !familyHandles.Contains(x.Handle)))
			{
				icmConfigPartsList.ErrorCode = ErrorCodeEnums.PartsListError.PartMappingsRemoved;
			}
			icmConfigPartsList.StructureFamilies = new ObservableCollection<IcmConfigStructurePartFamily>(
				icmConfigPartsList.StructureFamilies.Where(x => familyHandles.Contains(x.Handle)).OrderBy(x => x));
		}

		/// <summary>
		/// The configuration saved in the drawing; empty when there is none or it cannot be read.
		/// </summary>
		private static ObservableCollection<IcmConfigPartsList> LoadFromDwg()
		{
			try
			{
				string sXml = DwgRecords.GetXrecord(Constructors.IcmXRecordsConfigurationName, Constructors.IcmXRecordsConfigurationKey);
				if (!string.IsNullOrEmpty(sXml))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<IcmConfigPartsList>));
					using (TextReader sr = new StringReader(sXml))
					{
						return (ObservableCollection<IcmConfigPartsList>)serializer.Deserialize(sr);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.AddToDebugLog(true, "VmIcmConfiguration.LoadFromDwg", "Error reading the configuration. " + ex.Message + Environment.NewLine + ex.StackTrace);
			}

			return new ObservableCollection<IcmConfigPartsList>();
		}

		/// <summary>
		/// Writes PartsLists into the drawing, where the next InitializeVm reads them.
		/// </summary>
		public void SaveToDwg()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<IcmConfigPartsList>));
			using (StringWriter sw = new StringWriter())
			{
				serializer.Serialize(sw, PartsLists);
				DwgRecords.SetXrecord(Constructors.IcmXRecordsConfigurationName, Constructors.IcmXRecordsConfigurationKey, sw.ToString());
			}
		}
		#endregion Construction


		#region Matching

		/// <summary>
		/// The configured parts list with this handle, or a new record flagged NoMatch.
		/// </summary>
		public IcmConfigPartsList GetMatchingIcmPartsList(string partsListHandle)
		{
			return PartsLists.FirstOrDefault(x => x.Handle == partsListHandle)
				?? new IcmConfigPartsList { Handle = partsListHandle, ErrorCode = ErrorCodeEnums.PartsListError.NoMatch };
		}

		/// <summary>
		/// The pipe family of the list with this handle, or a record flagged NoMatch with the
		/// defaults that export writes (a circular shape and no material).
		/// </summary>
		public IcmConfigPipePartFamily GetMatchingIcmPipeFamily(IcmConfigPartsList icmConfigPartsList, string familyHandle)
		{
			return icmConfigPartsList.PipeFamilies.FirstOrDefault(x => x.Handle == familyHandle)
				?? new IcmConfigPipePartFamily("", familyHandle, ConduitShape.CIRC, "", ErrorCodeEnums.PipeFamilyError.NoMatch);
		}

		/// <summary>
		/// The structure family of the list with this handle, or a record flagged NoMatch with no
		/// node or flood type.
		/// </summary>
		public IcmConfigStructurePartFamily GetMatchingIcmStructureFamily(IcmConfigPartsList icmConfigPartsList, string familyHandle)
		{
			return icmConfigPartsList.StructureFamilies.FirstOrDefault(x => x.Handle == familyHandle)
				?? new IcmConfigStructurePartFamily("", familyHandle, NodeType.None, FloodType.None, ErrorCodeEnums.StructureFamilyError.NoMatch);
		}
		#endregion Matching


		#region Commands

		private ICommand _cmdSave;
		/// <summary>
		/// Saves the configuration into the drawing.
		/// </summary>
		public ICommand CmdSave
		{
			get
			{
				return _cmdSave ??
					   (_cmdSave = new RelayCommand(x =>
					   {
						   SaveToDwg();
					   }));
			}
		}
		#endregion Commands


		#region Change Notification

		// ComponentModel.INotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		// Notify the interface if a property got changed
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		#endregion

	}

}
