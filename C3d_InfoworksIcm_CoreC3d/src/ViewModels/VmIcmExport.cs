/*
 * Exports one Civil 3D pipe network to a CSV file for InfoWorks ICM, acting as a bindable view
 * model. The constructor reads the drawing's pipe networks, selects the first one, derives a
 * default CSV path beside the drawing, and flags each network whose parts list or part families
 * are missing from the ICM configuration. PerformExport maps each structure and pipe of the
 * selected network through the matching configuration entries, collects node and conduit rows plus
 * per-item log lines, and writes them to the chosen path. Commands let the UI edit the
 * configuration, pick a folder, open or copy the output, and toggle debug mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using C3d_InfoworksIcm_Core;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.IcmCsvHandler;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmObjects;
using C3d_InfoworksIcm_Core.Logger;

using C3d_InfoworksIcm_CoreC3d.C3D;

using C3d_InfoworksIcm_CoreUi.Localization;
using C3d_InfoworksIcm_CoreUi.UiControls;
using C3d_InfoworksIcm_CoreUi.UiEvents.CommandEvents;
using C3d_InfoworksIcm_CoreUi.UiHelper;

using ErrorCodeEnums = C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;
using ICommand = System.Windows.Input.ICommand;

namespace C3d_InfoworksIcm_CoreC3d.ViewModels
{
	public class VmIcmExport : INotifyPropertyChanged
	{

		#region Public properties

		#region Networks

		/// <summary>
		/// Folder for the CSV. It is filled from the drawing's folder only while it is still null,
		/// and afterwards changes only through the folder dialog, so it stays the same when the
		/// selected network changes.
		/// </summary>
		private string _csvWriteDirectory;
		[DisplayName("CsvWriteDirectory")]
		public string CsvWriteDirectory
		{
			get => _csvWriteDirectory;
			set
			{
				_csvWriteDirectory = value;
				OnPropertyChanged(nameof(CsvWriteDirectory));
			}
		}

		private string _csvWriteFileName;
		[DisplayName("CsvWriteFileName")]
		public string CsvWriteFileName
		{
			get => _csvWriteFileName;
			set
			{
				_csvWriteFileName = value;
				OnPropertyChanged(nameof(CsvWriteFileName));
			}
		}

		/// <summary>
		/// Directory and file name joined by UpdateCsvPaths. The overwrite check and both CSV
		/// writers use this path.
		/// </summary>
		private string _csvWriteFullPath;
		[DisplayName("CsvWriteFullPath")]
		public string CsvWriteFullPath
		{
			get => _csvWriteFullPath;
			set
			{
				_csvWriteFullPath = value;
				OnPropertyChanged(nameof(CsvWriteFullPath));
			}
		}
		
		private IcmNetworkItem _selectedPipeNetwork;
		[DisplayName("SelectedPipeNetwork")]
		public IcmNetworkItem SelectedPipeNetwork
		{
			get => _selectedPipeNetwork;
			set
			{
				_selectedPipeNetwork = value;
				OnPropertyChanged(nameof(SelectedPipeNetwork));
				// The file name is rebuilt from the new network's name, so changing the selection
				// renames the output.
				UpdateCsvPaths();
			}
		}

		private ObservableCollection<IcmNetworkItem> _pipeNetworks;
		[DisplayName("PipeNetworks")]
		public ObservableCollection<IcmNetworkItem> PipeNetworks
		{
			get => _pipeNetworks;
			set
			{
				_pipeNetworks = value;
				OnPropertyChanged(nameof(PipeNetworks));
			}
		}
		#endregion Networks


		/// <summary>
		/// Node rows: structure nodes are added first, then any nodes generated while preparing
		/// pipes.
		/// </summary>
		private List<HwNodeExport> _nodeCollExport;
		[DisplayName("NodeCollectionExport")]
		public List<HwNodeExport> NodeCollExport
		{
			get => _nodeCollExport;
			set
			{
				_nodeCollExport = value;
				OnPropertyChanged(nameof(NodeCollExport));
			}
		}

		private List<HwConduitExport> _conduitCollExport;
		[DisplayName("ConduitCollectionExport")]
		public List<HwConduitExport> ConduitCollExport
		{
			get => _conduitCollExport;
			set
			{
				_conduitCollExport = value;
				OnPropertyChanged(nameof(ConduitCollExport));
			}
		}

		private SystemType _selectedSystemType;
		[DisplayName("SelectedSystemType")]
		public SystemType SelectedSystemType
		{
			get => _selectedSystemType;
			set
			{
				_selectedSystemType = value;
				OnPropertyChanged(nameof(SelectedSystemType));
			}
		}

		private VmIcmConfiguration _config;
		[DisplayName("Config")]
		public VmIcmConfiguration Config
		{
			get => _config;
			set
			{
				_config = value;
				OnPropertyChanged(nameof(Config));
			}
		}

		/// <summary>
		/// Log rows returned by structure preparation; together with ExportPipeErrors, their count
		/// goes into ErrorMessage.
		/// </summary>
		private List<string> _exportStructureErrors;
		[DisplayName("ExportStructureErrors")]
		public List<string> ExportStructureErrors
		{
			get => _exportStructureErrors;
			set
			{
				_exportStructureErrors = value;
				OnPropertyChanged(nameof(ExportStructureErrors));
			}
		}

		private List<string> _exportPipeErrors;
		[DisplayName("ExportPipeErrors")]
		public List<string> ExportPipeErrors
		{
			get => _exportPipeErrors;
			set
			{
				_exportPipeErrors = value;
				OnPropertyChanged(nameof(ExportPipeErrors));
			}
		}


		private bool _curvePipeMode;
		public bool CurvePipeMode
		{
			get => _curvePipeMode;
			set
			{
				_curvePipeMode = value;
				OnPropertyChanged(nameof(CurvePipeMode));
			}
		}

		/// <summary>
		/// Starts true, so closing before an export counts as no write. PerformExport sets it false
		/// and sets it back to true when the user declines to overwrite.
		/// </summary>
		public bool ExitWithoutWrite { get; set; }

		/// <summary>
		/// OutputMessage and ErrorMessage raise no change notification; TriggerChanged can announce
		/// them.
		/// </summary>
		public string OutputMessage { get; set; }

		public string ErrorMessage { get; set; }

		/// <summary>
		/// Passed to pipe preparation when CurvePipeMode is on; CurveSegmentationFactor is passed
		/// when it is off. The constructor sets them to 1 and 5.
		/// </summary>
		private double _curveTesselationFactor;
		public double CurveTesselationFactor
		{
			get => _curveTesselationFactor;
			set
			{
				_curveTesselationFactor = value;
				OnPropertyChanged(nameof(CurveTesselationFactor));
			}
		}

		private double _curveSegmentationFactor;
		public double CurveSegmentationFactor
		{
			get => _curveSegmentationFactor;
			set
			{
				_curveSegmentationFactor = value;
				OnPropertyChanged(nameof(CurveSegmentationFactor));
			}
		}

		/// <summary>
		/// Set only by CmdProceed; this class never reads it.
		/// </summary>
		public bool ProceedProcess { get; set; }

		/// <summary>
		/// Owner handle for the message boxes and the folder dialog.
		/// </summary>
		public IntPtr WindowHandle { get; set; }

		private bool _debugMode;
		public bool DebugMode
		{
			get => _debugMode;
			set
			{
				_debugMode = value;
				OnPropertyChanged(nameof(DebugMode));
			}
		}
		#endregion Public properties


		#region Construction

		public VmIcmExport()
		{
			ExitWithoutWrite = true;
			NodeCollExport = new List<HwNodeExport>();
			ConduitCollExport = new List<HwConduitExport>();
			SelectedSystemType = SystemType.Combined;
			PipeNetworks = new ObservableCollection<IcmNetworkItem>();

			// LoadNetworks must run before LoadConfigurations, which checks the items it added.
			// Selecting PipeNetworks[0] there needs the drawing to hold at least one pipe network.
			LoadNetworks();
			LoadConfigurations();

			ExportStructureErrors = new List<string>();
			ExportPipeErrors = new List<string>();

			CurvePipeMode = true;

			CurveTesselationFactor = 1;
			CurveSegmentationFactor = 5;
			// The selection set in LoadNetworks already ran UpdateCsvPaths; this call produces the
			// same values again.
			UpdateCsvPaths();
		}

		/// <summary>
		/// For a directory D and a network named Storm, the file name becomes Storm.csv and the
		/// full path becomes D joined with Storm.csv.
		/// </summary>
		public void UpdateCsvPaths()
		{
			if (CsvWriteDirectory == null)
			{
				CsvWriteDirectory = Path.GetDirectoryName(Commands.doc.Name);
			}

			CsvWriteFileName = SelectedPipeNetwork.Name + ".csv";
			CsvWriteFullPath = Path.Combine(CsvWriteDirectory, CsvWriteFileName);
		}

		private void LoadNetworks()
		{
			// Each network becomes an item with its name and its parts list's name and handle. The
			// error code starts as None and LoadConfigurations sets the real one.
			ObservableCollection<Autodesk.Civil.DatabaseServices.Network> foundNetworks = Network.GetPipeNetworks();
			foreach (Autodesk.Civil.DatabaseServices.Network network in foundNetworks)
			{
				IcmNetworkItem icmNetworkItem = new IcmNetworkItem();
				icmNetworkItem.Name = network.Name;
				icmNetworkItem.PartsListName = PartsList.GetPartsListName(network.PartsListId);
				icmNetworkItem.PartsListHandle = PartsList.GetPartsListHandle(network.PartsListId);
				icmNetworkItem.ErrorCode = ErrorCodeEnums.IcmNetworkItemError.None;
				PipeNetworks.Add(icmNetworkItem);
			}

			SelectedPipeNetwork = PipeNetworks[0];
		}

		private void LoadConfigurations()
		{
			// Each call replaces Config with a newly initialised configuration before checking the
			// networks against it.
			Config = new VmIcmConfiguration();
			Config.InitializeVm(false);

			// A network gets PartListError when no configured parts list shares its handle or the
			// match is marked NotFound. It gets PartMappingError when a family it uses is not in
			// that parts list, and None otherwise.
			foreach (IcmNetworkItem icmNetworkItem in PipeNetworks)
			{
				int itemErrorCount = 0;

				bool foundPartsList = false;
				foreach (IcmConfigPartsList icmConfigPartsList in Config.PartsLists)
				{
					if (icmNetworkItem.PartsListHandle == icmConfigPartsList.Handle)
					{
						// Leaving with foundPartsList still false makes the check below assign
						// PartListError.
						if (icmConfigPartsList.ErrorCode == ErrorCodeEnums.PartsListError.NotFound)
						{
							foundPartsList = false;
							break;
						}

						string networkName = icmNetworkItem.Name;
						// The network is looked up again by name to get its ObjectId for the
						// family queries.
						ObjectId networkId = Network.GetPipeNetwork(ref networkName);

						#region Check all Pipe Families
						List<string> icmNetworkItemPipeFamilies = Network.GetListOfPipeFamiliesUsed(networkId);

						// Duplicates are removed so that each missing family counts once: for used
						// pipe families A, A, B with only A configured, the distinct list is A, B
						// and the count ends at 1.
						List<string> icmNetworkItemPipeFamiliesDistinct = icmNetworkItemPipeFamilies.Distinct().ToList();
						foreach (string pipeFamilyToCheck in icmNetworkItemPipeFamiliesDistinct)
						{
							bool found = false;
							foreach (IcmConfigPipePartFamily configPipeFamily in icmConfigPartsList.PipeFamilies)
							{
								// Families are matched by PartFamily name here, while the export
								// matches them by family handle.
								if (pipeFamilyToCheck == configPipeFamily.PartFamily)
								{
									// Found this family row
									found = true;
									break;
								}
							}
							if (found == false)
							{
								// The partsList did not know about this partfamily. Increment counter
								itemErrorCount++;
							}
						}
						#endregion

						#region Check all Structure Families
						// Structure families are checked only when every pipe family matched,
						// because one missing family already decides the error code.
						if (itemErrorCount == 0)
						{
							List<string> icmNetworkItemStructureFamilies = Network.GetListOfStructureFamiliesUsed(networkId);

							List<string> icmNetworkItemStructureFamiliesDistinct = icmNetworkItemStructureFamilies.Distinct().ToList();
							foreach (string structureFamilyToCheck in icmNetworkItemStructureFamiliesDistinct)
							{
								bool found = false;
								foreach (IcmConfigStructurePartFamily configStructureFamily in icmConfigPartsList.StructureFamilies)
								{
									if (structureFamilyToCheck == configStructureFamily.PartFamily)
									{
										// Found this family row
										found = true;
										break;
									}
								}
								if (found == false)
								{
									// The partsList did not know about this partfamily. Increment counter
									itemErrorCount++;
								}
							}
						}
						#endregion Check all Structure Families

						if (itemErrorCount > 0)
						{
							icmNetworkItem.ErrorCode = ErrorCodeEnums.IcmNetworkItemError.PartMappingError;
						}
						else
						{
							icmNetworkItem.ErrorCode = ErrorCodeEnums.IcmNetworkItemError.None;
						}

						// Only the first parts list with a matching handle is used.
						foundPartsList = true;
						break;
					}
				}
				// Also reached when no configured parts list has this network's handle.
				if (foundPartsList == false)
				{
					icmNetworkItem.ErrorCode = ErrorCodeEnums.IcmNetworkItemError.PartListError;
				}
			}
		}

		public void PerformExport()
		{
			ExitWithoutWrite = false;

			#region Check existing CSV file

			// Check if CSV file exists and ask user to override.
			if (File.Exists(CsvWriteFullPath))
			{
				// The overwrite question comes before any drawing data is read, so answering No
				// leaves the file and the export lists untouched.
				JalranixMessageBox.JalranixMessageBoxResults answer = UiUtility.ShowMessageBoxQuestion(WindowHandle, Translation.ExportErrorMessageCsvExists, Translation.ExportErrorMessageCsvExistsQuestion);
				if (answer == JalranixMessageBox.JalranixMessageBoxResults.No)
				{
					ExitWithoutWrite = true;
					return;
				}
				else
				{
					ExitWithoutWrite = false;
				}
			}
			#endregion

			string networkName = SelectedPipeNetwork.Name;
			ObjectId netId = Network.GetPipeNetwork(ref networkName);

			#region PartsList
			// The configuration entry is chosen by the handle of the parts list the network
			// actually uses, not by the handle stored on the selected item.
			ObjectId partsListId = Network.GetPartsListIdFromNetwork(netId);
			string partsListHandle = PartsList.GetPartsListHandle(partsListId);
			// Get correct ICM PartsList for use in export code.
			IcmConfigPartsList icmConfigPartsList = this.Config.GetMatchingIcmPartsList(partsListHandle);
			// Logging the error code records whether the structure and pipe steps below will use
			// configured mappings or NoMatch defaults.
			Logger.AddToDebugLog(true, "PerformExport", $"IcmConfigPartsList: {icmConfigPartsList.Name} {icmConfigPartsList.ErrorCode}");

			#endregion PartsList

			// Structures come first so that their nodes precede the nodes generated for pipes in
			// NodeCollExport. Writing runs last, once both lists are complete.
			this.ExportStructures(netId, icmConfigPartsList);
			this.ExportPipes(netId, icmConfigPartsList);
			this.WriteOutExportLists();

			return;
		}

		private void ExportStructures(ObjectId netId, IcmConfigPartsList icmConfigPartsList)
		{
			ObjectIdCollection structureIds = Network.GetStructureIdsFromNetwork(netId);
			foreach (ObjectId structureId in structureIds)
			{
				IcmConfigStructurePartFamily matchingConfigStructureFamily = new IcmConfigStructurePartFamily();

				// With no matching parts list, every structure falls back to a NoMatch family with
				// node and flood type None instead of stopping the export.
				if (icmConfigPartsList.ErrorCode != ErrorCodeEnums.PartsListError.NoMatch)
				{
					Logger.AddToDebugLog(true, "ExportStructures", "Processing Matching PartsList");
					string structureFamilyHandle = Structure.GetStructureFamilyHandle(structureId);

					// Find matching IcmConfigStructureFamily with data for exporting
					matchingConfigStructureFamily = Config.GetMatchingIcmStructureFamily(icmConfigPartsList, structureFamilyHandle);
				}
				else
				{
					Logger.AddToDebugLog(true, "ExportStructures", "No Match, setting defaults");
					// if we have no matching config partslist. We set a no match default and continue. 
					// The export process will export the structure with default values.
					matchingConfigStructureFamily.ErrorCode = ErrorCodeEnums.StructureFamilyError.NoMatch;
					matchingConfigStructureFamily.IcmNodeType = NodeType.None;
					matchingConfigStructureFamily.IcmFloodType = FloodType.None;
				}
				List<string> returnedLog = new List<string>();
				// Each structure yields one node row, and its log rows are copied into
				// ExportStructureErrors.
				NodeCollExport.Add(Structure.PrepareStructureForExport(structureId, SelectedSystemType, matchingConfigStructureFamily, ref returnedLog));
				foreach (string errorRow in returnedLog)
				{
					ExportStructureErrors.Add(errorRow);
				}
			}
		}
		private void ExportPipes(ObjectId netId, IcmConfigPartsList icmConfigPartsList)
		{
			// Each IcmPipeExport pairs a pipe with the link suffix passed on to preparation.
			List<IcmPipeExport> icmPipesToExport = Pipe.GetIcmPipeExports(Network.GetPipeIdsFromNetwork(netId));
			// Passed by reference for every pipe, so the callee can carry a running count from one
			// pipe to the next.
			int tempStructureCnt = 0;
			foreach (IcmPipeExport icmPipeExport in icmPipesToExport)
			{
				IcmConfigPipePartFamily matchingConfigPipePartFamily = new IcmConfigPipePartFamily();
				#region ConfigPipeFamily

				if (icmConfigPartsList.ErrorCode != ErrorCodeEnums.PartsListError.NoMatch)
				{
					string pipeFamilyHandle = Pipe.GetPipeFamilyHandle(icmPipeExport.Pipe.ObjectId);

					matchingConfigPipePartFamily = Config.GetMatchingIcmPipeFamily(icmConfigPartsList, pipeFamilyHandle);
				}
				else
				{
					// if we have no matching config partslist. We set a no match default and continue. 
					// The export process will export the pipe with default values.
					matchingConfigPipePartFamily.ErrorCode = ErrorCodeEnums.PipeFamilyError.NoMatch;
					// NoMatch pipes get a circular shape and an empty material.
					matchingConfigPipePartFamily.IcmShape = ConduitShape.CIRC;
					matchingConfigPipePartFamily.IcmMaterial = "";
				}
				#endregion ConfigPipeFamily

				List<string> returnedLog = new List<string>();

				double tessSegFactor = 0;
				// Only one factor is passed: tessellation in curve mode, segmentation otherwise.
				if (this.CurvePipeMode == true)
				{
					tessSegFactor = this.CurveTesselationFactor;
				}
				else
				{
					tessSegFactor = this.CurveSegmentationFactor;
				}

				List<HwNodeExport> generatedNodesForExport = new List<HwNodeExport>();
				// Each pipe yields one conduit row. Any extra nodes the preparation creates come
				// back through generatedNodesForExport and are appended after the structure nodes.
				ConduitCollExport.Add(Pipe.PreparePipeForExport(icmPipeExport.Pipe.ObjectId, SelectedSystemType, icmPipeExport.LinkSuffix, matchingConfigPipePartFamily, this.CurvePipeMode, tessSegFactor, ref generatedNodesForExport, ref tempStructureCnt, ref returnedLog));

				if (generatedNodesForExport.Count > 0)
				{
					foreach (HwNodeExport generatedNode in generatedNodesForExport)
					{
						NodeCollExport.Add(generatedNode);
					}
				}
				foreach (string errorRow in returnedLog)
				{
					ExportPipeErrors.Add(errorRow);
				}
			}
		}

		private void WriteOutExportLists()
		{
			#region HwNode
			CsvWriter<HwNodeExport> csvWriterHwNode = new CsvWriter<HwNodeExport>();
			// Both writers get the same full path, with node rows written before conduit rows.
			csvWriterHwNode.WriteHwNode(NodeCollExport, CsvWriteFullPath);

			#endregion HwNode

			#region HwConduit
			CsvWriter<HwConduitExport> csvWriterHwConduit = new CsvWriter<HwConduitExport>();
			csvWriterHwConduit.WriteHwConduit(ConduitCollExport, CsvWriteFullPath);

			#endregion HwConduit
			// The message reports node count, conduit count and path. ErrorMessage reports the sum
			// of pipe and structure log rows.
			OutputMessage = string.Format(Translation.ExportOutputMessage, NodeCollExport.Count, ConduitCollExport.Count, CsvWriteFullPath);
			ErrorMessage = string.Format(Translation.ExportErrorMessage, ExportPipeErrors.Count + ExportStructureErrors.Count);
		}
		#endregion Construction


		#region Commands

		private ICommand _cmdEditConfig;
		/// <summary>
		/// Opens ConfigUI
		/// </summary>
		public ICommand CmdEditConfig
		{
			get
			{
				// Each command is created on first access and cached in its field.
				return _cmdEditConfig ??
					   (_cmdEditConfig = new RelayCommand(x =>
					   {
						   Commands.LaunchConfigUi(true);
						   // Configurations are reloaded after the config UI returns, so the
						   // network error codes reflect any changes.
						   this.LoadConfigurations();
					   }));
			}
		}

		private ICommand _cmdCopyPath;
		/// <summary>
		/// Copies the pathname to the clipboard
		/// </summary>
		public ICommand CmdCopyPath
		{
			get
			{
				return _cmdCopyPath ??
					   (_cmdCopyPath = new RelayCommand(x =>
					   {
						   try
						   {
							   // Copies the directory, not the full file path.
							   System.Windows.Clipboard.SetText(CsvWriteDirectory);
						   }
						   catch (Exception ex)
						   {
							   UiUtility.ShowMessageBoxError(WindowHandle, "Error copying to clipboard", ex.Message + " " + ex.StackTrace);
						   }
					   }));
			}
		}
		private ICommand _cmdOpenCsv;
		/// <summary>
		/// Opens csv file
		/// </summary>
		public ICommand CmdOpenCsv
		{
			get
			{
				return _cmdOpenCsv ??
					   (_cmdOpenCsv = new RelayCommand(x =>
					   {
						   try
						   {
							   // UseShellExecute makes the shell open the CSV with whatever
							   // program is associated with the file type.
							   Process.Start(new ProcessStartInfo(CsvWriteFullPath) { UseShellExecute = true });
						   }
						   catch (Exception ex)
						   {
							   UiUtility.ShowMessageBoxError(WindowHandle, "Error opening CSV", ex.Message + " " + ex.StackTrace);
						   }
					   }));
			}
		}
		private ICommand _cmdSelectCsv;
		/// <summary>
		/// Open a FolderSelect Dialog.
		/// </summary>
		public ICommand CmdSelectCsv
		{
			get
			{
				return _cmdSelectCsv ??
					   (_cmdSelectCsv = new RelayCommand(x =>
					   {
						   try
						   {
							   FolderSelectDialog folderSelectDialog = new FolderSelectDialog();
							   folderSelectDialog.InitialDirectory = CsvWriteDirectory;
							   folderSelectDialog.Title = Translation.Prompt_Config_ExportSelectFileLocation;

							   // The folder is taken only when the dialog is confirmed, returns a
							   // non-empty name, and that directory exists. The path is then
							   // rebuilt for the current network.
							   if (folderSelectDialog.Show(WindowHandle) && folderSelectDialog.FileName.Length > 0)
							   {
								   if (Directory.Exists(folderSelectDialog.FileName))
								   {
									   CsvWriteDirectory = folderSelectDialog.FileName;
									   UpdateCsvPaths();
								   }
							   }
						   }
						   catch (Exception ex)
						   {
							   UiUtility.ShowMessageBoxError(WindowHandle, Translation.Error_SelectingCsvPath, ex.Message + Environment.NewLine + ex.StackTrace);
						   }
					   }));
			}
		}

		private ICommand _cmdProceed;
		/// <summary>
		/// Proceed method.
		/// </summary>
		public ICommand CmdProceed
		{
			get
			{
				return _cmdProceed ??
					   (_cmdProceed = new RelayCommand(x =>
					   {
						   ProceedProcess = true;
					   }));
			}
		}

		private ICommand _cmdDebug;
		/// <summary>
		/// Toggle debug mode
		/// </summary>
		public ICommand CmdDebug
		{
			get
			{
				return _cmdDebug ??
					   (_cmdDebug = new RelayCommand(x =>
					   {
						   // Flips the shared Constructors.DebugMode flag and mirrors it into this
						   // bindable property.
						   Constructors.DebugMode = !Constructors.DebugMode;
						   DebugMode = Constructors.DebugMode;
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
		#region Manual Triggers
		/// <summary>
		/// Lets outside code raise a change notification for any property, including the ones whose
		/// setters raise none.
		/// </summary>
		public void TriggerChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion Manual Triggers

		#endregion

	}

}
