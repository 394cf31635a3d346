using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using C3d_InfoworksIcm_Core;
using C3d_InfoworksIcm_Core.IcmCsvHandler;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmObjects;

using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_CoreC3d.ACA;
using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_CoreC3d.C3D;
using C3d_InfoworksIcm_CoreC3d.ViewModels;

using C3d_InfoworksIcm_CoreUi.Localization;
using C3d_InfoworksIcm_CoreUi.UiEvents.CommandEvents;
using C3d_InfoworksIcm_CoreUi.UiHelper;

using ICommand = System.Windows.Input.ICommand;

namespace C3d_InfoworksIcm_CoreUi.ViewModels
{
	/// <summary>
	/// View model for the import dialog. It reads the hw_node and hw_conduit tables of a CSV file
	/// and puts their rows into a new network or an existing one, as structures and pipes.
	/// </summary>
	public class VmIcmImport : INotifyPropertyChanged
	{

		#region Public properties

		#region File

		private string _csvReadPath;
		/// <summary>
		/// Setting the path reads the file: its rows, its property lists and the default network
		/// names.
		/// </summary>
		[DisplayName("CsvReadPath")]
		public string CsvReadPath
		{
			get => _csvReadPath;
			set
			{
				_csvReadPath = value;
				OnPropertyChanged(nameof(CsvReadPath));
				ReadCsv();
			}
		}

		private IcmObjectCollections _icmObjects;
		[DisplayName("IcmObjects")]
		public IcmObjectCollections IcmObjects
		{
			get => _icmObjects;
			set
			{
				_icmObjects = value;
				OnPropertyChanged(nameof(IcmObjects));
			}
		}

		private List<CsvProperty> _nodePropertyList;
		[DisplayName("NodePropertyList")]
		public List<CsvProperty> NodePropertyList
		{
			get => _nodePropertyList;
			set
			{
				_nodePropertyList = value;
				OnPropertyChanged(nameof(NodePropertyList));
			}
		}

		private List<CsvProperty> _conduitPropertyList;
		[DisplayName("ConduitPropertyList")]
		public List<CsvProperty> ConduitPropertyList
		{
			get => _conduitPropertyList;
			set
			{
				_conduitPropertyList = value;
				OnPropertyChanged(nameof(ConduitPropertyList));
			}
		}
		#endregion File

		#region Networks

		private bool _importMode;
		/// <summary>
		/// True updates the network UpdateNetworkName; false makes the new network NetworkName.
		/// </summary>
		[DisplayName("ImportMode")]
		public bool ImportMode
		{
			get => _importMode;
			set
			{
				_importMode = value;
				OnPropertyChanged(nameof(ImportMode));
			}
		}

		private string _updateNetworkName;
		[DisplayName("UpdateNetworkName")]
		public string UpdateNetworkName
		{
			get => _updateNetworkName;
			set
			{
				_updateNetworkName = value;
				OnPropertyChanged(nameof(UpdateNetworkName));
			}
		}

		private string _networkName;
		[DisplayName("NetworkName")]
		public string NetworkName
		{
			get => _networkName;
			set
			{
				_networkName = value;
				OnPropertyChanged(nameof(NetworkName));
			}
		}

		private ObservableCollection<string> _networkNames;
		/// <summary>
		/// The drawing's networks, one of which update mode takes.
		/// </summary>
		[DisplayName("NetworkNames")]
		public ObservableCollection<string> NetworkNames
		{
			get => _networkNames;
			set
			{
				_networkNames = value;
				OnPropertyChanged(nameof(NetworkNames));
			}
		}
		#endregion Networks

		#region Configuration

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

		private IcmConfigPartsList _selectedPartsList;
		/// <summary>
		/// The configured parts list that a new network takes.
		/// </summary>
		[DisplayName("SelectedPartsList")]
		public IcmConfigPartsList SelectedPartsList
		{
			get => _selectedPartsList;
			set
			{
				_selectedPartsList = value;
				OnPropertyChanged(nameof(SelectedPartsList));
			}
		}

		private bool _createAndImportPropertySets;
		[DisplayName("CreateAndImportPropertySets")]
		public bool CreateAndImportPropertySets
		{
			get => _createAndImportPropertySets;
			set
			{
				_createAndImportPropertySets = value;
				OnPropertyChanged(nameof(CreateAndImportPropertySets));
			}
		}
		#endregion Configuration

		#region Results

		private List<string> _importStructureErrors;
		[DisplayName("ImportStructureErrors")]
		public List<string> ImportStructureErrors
		{
			get => _importStructureErrors;
			set
			{
				_importStructureErrors = value;
				OnPropertyChanged(nameof(ImportStructureErrors));
			}
		}

		private List<string> _importPipeErrors;
		[DisplayName("ImportPipeErrors")]
		public List<string> ImportPipeErrors
		{
			get => _importPipeErrors;
			set
			{
				_importPipeErrors = value;
				OnPropertyChanged(nameof(ImportPipeErrors));
			}
		}

		/// <summary>
		/// Each imported structure's final name with its row.
		/// </summary>
		public List<IcmImportedNode> IcmImportedNodes { get; set; }

		/// <summary>
		/// Each imported pipe's final name with its row.
		/// </summary>
		public List<IcmImportedConduit> IcmImportedConduits { get; set; }

		/// <summary>
		/// The messages, ExitWithoutImport and ProceedProcess raise no change notification: the
		/// report window is opened after the import and reads them then.
		/// </summary>
		public string OutputStructMessage { get; set; }

		public string OutputPipeMessage { get; set; }

		public string ErrorMessage { get; set; }

		public bool ExitWithoutImport { get; set; }

		public bool ProceedProcess { get; set; }
		#endregion Results

		public IntPtr WindowHandle { get; set; }

		public string DocName { get; set; }
		#endregion Public properties


		#region Construction

		public VmIcmImport()
		{
			// True until PerformImport runs, so closing the dialog without importing writes no log.
			ExitWithoutImport = true;
			IcmObjects = new IcmObjectCollections();
			NodePropertyList = new List<CsvProperty>();
			ConduitPropertyList = new List<CsvProperty>();
			ImportStructureErrors = new List<string>();
			ImportPipeErrors = new List<string>();
			IcmImportedNodes = new List<IcmImportedNode>();
			IcmImportedConduits = new List<IcmImportedConduit>();
			NetworkNames = new ObservableCollection<string>(Network.GetPipeNetworks().Select(x => x.Name));
			LoadConfigurations();
		}

		/// <summary>
		/// A fresh configuration, as saved in the drawing, for the parts list choice.
		/// </summary>
		private void LoadConfigurations()
		{
			Config = new VmIcmConfiguration();
			Config.InitializeVm(false);
			SelectedPartsList = Config.PartsLists.FirstOrDefault(x => x.Handle == SelectedPartsList?.Handle) ?? Config.PartsLists.FirstOrDefault();
		}

		private void ReadCsv()
		{
			CsvReader csvReader = new CsvReader();
			IcmObjects = csvReader.ReadHwTables(CsvReadPath);
			NodePropertyList = csvReader.NodePropertyList;
			ConduitPropertyList = csvReader.ConduitPropertyList;

			NetworkName = GetValidNetworkName(Path.GetFileNameWithoutExtension(CsvReadPath));

			// A file exported from this drawing names its network in user_text_3.
			string rowNetworkName = IcmObjects.NodeList.Select(x => x.UserText3).Concat(IcmObjects.ConduitList.Select(x => x.UserText3))
				.FirstOrDefault(x => !string.IsNullOrEmpty(x));
			if (rowNetworkName != null && NetworkNames.Contains(rowNetworkName))
			{
				UpdateNetworkName = rowNetworkName;
			}
		}

		/// <summary>
		/// The name without the characters names cannot hold, numbered until no network has it.
		/// </summary>
		private static string GetValidNetworkName(string name)
		{
			string baseName = Naming.ReplaceInvalidCharactersInName(name ?? "").Trim();
			string validName = baseName;
			for (int i = 1; Network.CheckIfValidNetworkName(validName); i++)
			{
				validName = $"{baseName} ({i})".Trim();
			}

			return validName;
		}
		#endregion Construction


		#region Import

		private int _structuresAdded;
		private int _structuresUpdated;
		private int _pipesAdded;
		private int _pipesUpdated;
		private int _temporaryCount;

		public void PerformImport()
		{
			ExitWithoutImport = false;
			ImportStructureErrors = new List<string>();
			ImportPipeErrors = new List<string>();
			IcmImportedNodes = new List<IcmImportedNode>();
			IcmImportedConduits = new List<IcmImportedConduit>();
			_structuresAdded = _structuresUpdated = _pipesAdded = _pipesUpdated = _temporaryCount = 0;

			ObjectId netId;
			ObjectId partsListId;
			if (ImportMode)
			{
				string networkName = UpdateNetworkName;
				netId = Network.GetPipeNetwork(ref networkName);
				partsListId = Network.GetPartsListIdFromNetwork(netId);
			}
			else
			{
				partsListId = SelectedPartsList == null ? ObjectId.Null : PartsList.GetPartsList(SelectedPartsList.Handle)?.ObjectId ?? ObjectId.Null;
				if (partsListId.IsNull)
				{
					ImportStructureErrors.Add(Translation.Error_ImportNoPartsList);
					WriteMessages();
					return;
				}

				string networkName = GetValidNetworkName(NetworkName);
				netId = Network.GetPipeNetwork(ref networkName);
				NetworkName = networkName;
				Network.SetNetworkPartsList(netId, partsListId);
			}

			IcmConfigPartsList icmConfigPartsList = Config.GetMatchingIcmPartsList(PartsList.GetPartsListHandle(partsListId));
			ObjectIdCollection importedIds = new ObjectIdCollection();

			foreach (HwNodeImport hwNode in IcmObjects.NodeList)
			{
				ImportNode(netId, partsListId, icmConfigPartsList, hwNode, importedIds);
			}

			foreach (HwConduitImport hwConduit in IcmObjects.ConduitList)
			{
				ImportConduit(netId, partsListId, icmConfigPartsList, hwConduit, importedIds);
			}

			if (importedIds.Count > 0)
			{
				Zoom.ZoomObjects(importedIds);
			}

			WriteMessages();
		}

		private void WriteMessages()
		{
			OutputStructMessage = string.Format(Translation.ImportOutputStructMessage, _structuresAdded, _structuresUpdated);
			OutputPipeMessage = string.Format(Translation.ImportOutputPipeMessage, _pipesAdded, _pipesUpdated);
			ErrorMessage = string.Format(Translation.ImportErrorMessage, ImportPipeErrors.Count + ImportStructureErrors.Count);
		}

		/// <summary>
		/// Finds the structure by name or adds it at x, y with the chamber roof and floor as rim and
		/// sump, in the family the row names, else the configured family of its node and flood
		/// types, else the parts list's first structure family.
		/// </summary>
		private void ImportNode(ObjectId netId, ObjectId partsListId, IcmConfigPartsList icmConfigPartsList, HwNodeImport hwNode, ObjectIdCollection importedIds)
		{
			string name = string.IsNullOrEmpty(hwNode.NodeId) ? hwNode.AssetId : hwNode.NodeId;

			bool familyFound = false;
			var family = PartFamily.GetStructurePartFamily(partsListId, hwNode.UserText4 ?? "", ref familyFound);
			bool namedFamilyMissing = !familyFound && !string.IsNullOrEmpty(hwNode.UserText4);
			if (!familyFound)
			{
				var configFamily = icmConfigPartsList.StructureFamilies.FirstOrDefault(x => x.IcmNodeType == hwNode.NodeType && x.IcmFloodType == hwNode.FloodType);
				if (configFamily != null)
				{
					family = PartFamily.GetStructurePartFamily(partsListId, configFamily.PartFamily, ref familyFound);
				}
			}
			if (namedFamilyMissing)
			{
				ImportStructureErrors.Add(string.Format(Translation.Error_ImportFamilyNotFound, name, hwNode.UserText4, family.Name));
			}
			else if (!familyFound)
			{
				ImportStructureErrors.Add(string.Format(Translation.Error_ImportNoFamilyMatch, name, hwNode.NodeType, hwNode.FloodType, family.Name));
			}

			string sizeName = "";
			ObjectId sizeId = ObjectId.Null, styleId = ObjectId.Null, ruleId = ObjectId.Null, materialId = ObjectId.Null;
			string[] payItems = null;
			bool sizeFound = false;
			PartsList.GetStructurePartObjIDs(family.ObjectId, ref sizeName, ref sizeId, ref styleId, ref ruleId, ref materialId, ref payItems, ref sizeFound);
			for (int i = 0; i < family.PartSizeCount; i++)
			{
				var partSize = (Autodesk.Civil.DatabaseServices.PartSize)family[i].GetObject(OpenMode.ForRead);
				if (partSize.Name == hwNode.UserText5)
				{
					(sizeName, sizeId) = (partSize.Name, partSize.ObjectId);
				}
			}

			bool exists = false;
			ObjectId structId = Network.GetStructureIdByName(netId, name, ref exists);
			if (exists)
			{
				Structure.UpdateStructurePartSize(structId, hwNode, family.ObjectId, sizeName, sizeId, styleId, ruleId, materialId);
				_structuresUpdated++;
			}
			else
			{
				Network.AddStructureToNetwork(netId, family.ObjectId, sizeId, new Point3d(hwNode.X, hwNode.Y, hwNode.ChamberRoof), 0, ref structId, false);
				if (structId.IsNull)
				{
					ImportStructureErrors.Add(string.Format(Translation.Error_ImportFailed, name));
					return;
				}
				Structure.AttemptToUpdateStructureName(structId, ref name);
				_structuresAdded++;
			}
			Structure.UpdateStructureData(structId, hwNode, family.ObjectId, sizeName, sizeId);

			if (CreateAndImportPropertySets)
			{
				PropertySetHelpers.AddPropertySetToObject(structId, Constructors.StructurePropertySetName);
			}
			IcmImportedNodes.Add(new IcmImportedNode(name, hwNode));
			importedIds.Add(structId);
		}

		/// <summary>
		/// Finds the pipe by name in the network or adds it between its structures: an arc when
		/// user_number_1 to 3 hold one, one pipe per segment when the point array has more points,
		/// else a line. Its family is the row's, else the configured family of its shape and
		/// material, else the first pipe family; its size is the closest to its height and width.
		/// </summary>
		private void ImportConduit(ObjectId netId, ObjectId partsListId, IcmConfigPartsList icmConfigPartsList, HwConduitImport hwConduit, ObjectIdCollection importedIds)
		{
			string name = string.IsNullOrEmpty(hwConduit.AssetId) ? hwConduit.UsNodeId + "." + hwConduit.LinkSuffix : hwConduit.AssetId;

			bool familyFound = false;
			var family = PartFamily.GetPipePartFamily(partsListId, hwConduit.UserText4 ?? "", ref familyFound);
			bool namedFamilyMissing = !familyFound && !string.IsNullOrEmpty(hwConduit.UserText4);
			if (!familyFound)
			{
				var configFamily = icmConfigPartsList.PipeFamilies.FirstOrDefault(x => x.IcmShape == hwConduit.Shape && x.IcmMaterial == hwConduit.ConduitMaterial);
				if (configFamily != null)
				{
					family = PartFamily.GetPipePartFamily(partsListId, configFamily.PartFamily, ref familyFound);
				}
			}
			if (namedFamilyMissing)
			{
				ImportPipeErrors.Add(string.Format(Translation.Error_ImportFamilyNotFound, name, hwConduit.UserText4, family.Name));
			}
			else if (!familyFound)
			{
				ImportPipeErrors.Add(string.Format(Translation.Error_ImportNoFamilyMatch, name, hwConduit.Shape, hwConduit.ConduitMaterial, family.Name));
			}

			string sizeName = "";
			ObjectId sizeId = ObjectId.Null, styleId = ObjectId.Null, ruleId = ObjectId.Null, materialId = ObjectId.Null;
			string[] payItems = null;
			bool sizeFound = false;
			PartsList.GetPipePartObjIDs(family.ObjectId, hwConduit.ConduitHeight, hwConduit.ConduitWidth, ref sizeName, ref sizeId, ref styleId, ref ruleId, ref materialId, ref payItems, ref sizeFound);
			if (!sizeFound)
			{
				ImportPipeErrors.Add(string.Format(Translation.Error_ImportSizeNotFound, name, family.Name, sizeName));
			}

			ObjectId pipeId = Network.GetPipeIdsFromNetwork(netId).Cast<ObjectId>().FirstOrDefault(x => Pipe.GetPipeName(x) == name);
			if (!pipeId.IsNull)
			{
				Pipe.UpdatePipePartSize(pipeId, hwConduit, family.ObjectId, sizeName, sizeId, styleId, ruleId, materialId);
				Pipe.UpdatePipeElevationData(pipeId, hwConduit, family.ObjectId, sizeId);
				_pipesUpdated++;
				AddImportedConduit(name, pipeId, hwConduit, importedIds);
				return;
			}

			List<Point3d> points = ReadPointArray(hwConduit.PointArray);
			bool usFound = false, dsFound = false;
			ObjectId usStructId = Network.GetStructureIdByName(netId, hwConduit.UsNodeId, ref usFound);
			ObjectId dsStructId = Network.GetStructureIdByName(netId, hwConduit.DsNodeId, ref dsFound);
			if (!usFound) ImportPipeErrors.Add(string.Format(Translation.Error_ImportNodeNotFound, name, hwConduit.UsNodeId));
			if (!dsFound) ImportPipeErrors.Add(string.Format(Translation.Error_ImportNodeNotFound, name, hwConduit.DsNodeId));
			if ((!usFound || !dsFound) && points.Count < 2)
			{
				ImportPipeErrors.Add(string.Format(Translation.Error_ImportFailed, name));
				return;
			}
			Point3d usPoint = usFound ? StructurePoint(usStructId, hwConduit.UsInvert) : new Point3d(points[0].X, points[0].Y, hwConduit.UsInvert);
			Point3d dsPoint = dsFound ? StructurePoint(dsStructId, hwConduit.DsInvert) : new Point3d(points[^1].X, points[^1].Y, hwConduit.DsInvert);

			if (hwConduit.UserNumber1 > 0 && points.Count > 2)
			{
				// An arc as export writes it: radius, then the arc's mid point.
				Network.AddCurvePipeToNetwork(netId, family.ObjectId, sizeId, new Autodesk.Civil.DatabaseServices.PipeCurveGeometry(usPoint, dsPoint,
					new Point3d(hwConduit.UserNumber2, hwConduit.UserNumber3, (usPoint.Z + dsPoint.Z) / 2)), ref pipeId, false);
			}
			else if (points.Count > 2)
			{
				ImportSegments(netId, partsListId, family.ObjectId, sizeId, name, points, usPoint, dsPoint, usStructId, dsStructId, hwConduit, importedIds);
				return;
			}
			else
			{
				Network.AddLinePipeToNetwork(netId, family.ObjectId, sizeId, new LineSegment3d(usPoint, dsPoint), ref pipeId, false);
			}

			if (pipeId.IsNull)
			{
				ImportPipeErrors.Add(string.Format(Translation.Error_ImportFailed, name));
				return;
			}
			Pipe.AttemptToUpdatePipeName(pipeId, ref name);
			Pipe.ConnectPipeToStructures(pipeId, usStructId, dsStructId);
			Pipe.UpdatePipeElevationData(pipeId, hwConduit, family.ObjectId, sizeId);
			_pipesAdded++;
			AddImportedConduit(name, pipeId, hwConduit, importedIds);
		}

		/// <summary>
		/// One pipe per segment of the point array, joined by temporary null structures; each is
		/// tagged with the conduit's name and its place in the run. Inverts are interpolated along
		/// the run. The first segment carries the conduit's name.
		/// </summary>
		private void ImportSegments(ObjectId netId, ObjectId partsListId, ObjectId familyId, ObjectId sizeId, string name, List<Point3d> points,
			Point3d usPoint, Point3d dsPoint, ObjectId usStructId, ObjectId dsStructId, HwConduitImport hwConduit, ObjectIdCollection importedIds)
		{
			// Lengths are taken in plan.
			points[0] = new Point3d(usPoint.X, usPoint.Y, 0);
			points[^1] = new Point3d(dsPoint.X, dsPoint.Y, 0);
			double totalLength = points.Zip(points.Skip(1), (a, b) => a.DistanceTo(b)).Sum();
			double runLength = 0;

			var nullFamily = PartFamily.GetNullStructurePartFamily(partsListId) ?? PartFamily.GetFirstStructurePartFamily(partsListId);
			ObjectId segmentStartId = usStructId;
			ObjectId firstPipeId = ObjectId.Null;
			for (int i = 0; i < points.Count - 1; i++)
			{
				double startInvert = hwConduit.UsInvert + (hwConduit.DsInvert - hwConduit.UsInvert) * runLength / totalLength;
				runLength += points[i].DistanceTo(points[i + 1]);
				double endInvert = hwConduit.UsInvert + (hwConduit.DsInvert - hwConduit.UsInvert) * runLength / totalLength;

				ObjectId segmentEndId = dsStructId;
				if (i < points.Count - 2)
				{
					Network.AddStructureToNetwork(netId, nullFamily.ObjectId, nullFamily[0], new Point3d(points[i + 1].X, points[i + 1].Y, endInvert), 0, ref segmentEndId, false);
					string structureName = Constructors.CurvedPipeStructureTemporaryName + (++_temporaryCount);
					Structure.AttemptToUpdateStructureName(segmentEndId, ref structureName);
					XData.AddMultiSegmentObjectData(segmentEndId, $"{name}:{i + 1}");
				}

				ObjectId pipeId = ObjectId.Null;
				Network.AddLinePipeToNetwork(netId, familyId, sizeId, new LineSegment3d(new Point3d(points[i].X, points[i].Y, startInvert), new Point3d(points[i + 1].X, points[i + 1].Y, endInvert)), ref pipeId, false);
				if (pipeId.IsNull)
				{
					ImportPipeErrors.Add(string.Format(Translation.Error_ImportFailed, name));
					return;
				}
				string segmentName = i == 0 ? name : Constructors.CurvedPipeTemporaryName + (++_temporaryCount);
				Pipe.AttemptToUpdatePipeName(pipeId, ref segmentName);
				Pipe.ConnectPipeToStructures(pipeId, segmentStartId, segmentEndId);
				XData.AddMultiSegmentObjectData(pipeId, $"{name}:{i}");

				// The ends were placed at the inverts; the pipe's centreline lies half its height up.
				using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
				{
					var pipe = (Autodesk.Civil.DatabaseServices.Pipe)pipeId.GetObject(OpenMode.ForWrite);
					pipe.StartPoint = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, startInvert + pipe.InnerHeight / 2);
					pipe.EndPoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, endInvert + pipe.InnerHeight / 2);
					tr.Commit();
				}

				importedIds.Add(pipeId);
				firstPipeId = firstPipeId.IsNull ? pipeId : firstPipeId;
				segmentStartId = segmentEndId;
			}

			_pipesAdded++;
			IcmImportedConduits.Add(new IcmImportedConduit(name, hwConduit));
			if (CreateAndImportPropertySets)
			{
				PropertySetHelpers.AddPropertySetToObject(firstPipeId, Constructors.PipePropertySetName);
			}
		}

		private void AddImportedConduit(string name, ObjectId pipeId, HwConduitImport hwConduit, ObjectIdCollection importedIds)
		{
			if (CreateAndImportPropertySets)
			{
				PropertySetHelpers.AddPropertySetToObject(pipeId, Constructors.PipePropertySetName);
			}
			IcmImportedConduits.Add(new IcmImportedConduit(name, hwConduit));
			importedIds.Add(pipeId);
		}

		private static Point3d StructurePoint(ObjectId structId, double z)
		{
			using (Transaction tr = Commands.doc.TransactionManager.StartTransaction())
			{
				var structure = (Autodesk.Civil.DatabaseServices.Structure)structId.GetObject(OpenMode.ForRead);
				return new Point3d(structure.Position.X, structure.Position.Y, z);
			}
		}

		/// <summary>
		/// The x, y pairs of a point array such as {x1,y1,x2,y2}; empty when there are none.
		/// </summary>
		private static List<Point3d> ReadPointArray(string pointArray)
		{
			var values = (pointArray ?? "").Trim('{', '}', ' ').Split(',', StringSplitOptions.RemoveEmptyEntries)
				.Select(x => double.TryParse(x, out double v) ? v : double.NaN).ToList();
			if (values.Count % 2 != 0 || values.Any(double.IsNaN))
			{
				return new List<Point3d>();
			}

			return values.Chunk(2).Select(x => new Point3d(x[0], x[1], 0)).ToList();
		}
		#endregion Import


		#region Commands

		private ICommand _cmdEditConfig;
		/// <summary>
		/// Opens ConfigUI
		/// </summary>
		public ICommand CmdEditConfig
		{
			get
			{
				return _cmdEditConfig ??
					   (_cmdEditConfig = new RelayCommand(x =>
					   {
						   // The parts list choice is reloaded after the configuration UI returns.
						   Commands.LaunchConfigUi(true);
						   this.LoadConfigurations();
					   }));
			}
		}

		private ICommand _cmdSelectCsv;
		/// <summary>
		/// Opens a file dialog for the CSV file to import.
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
							   var openFileDialog = new Microsoft.Win32.OpenFileDialog
							   {
								   Title = Translation.Prompt_Import_SelectCsv,
								   Filter = "CSV (*.csv)|*.csv",
								   InitialDirectory = Path.GetDirectoryName(DocName)
							   };
							   if (openFileDialog.ShowDialog() == true)
							   {
								   CsvReadPath = openFileDialog.FileName;
							   }
						   }
						   catch (Exception ex)
						   {
							   UiUtility.ShowMessageBoxError(WindowHandle, Translation.Prompt_Import_SelectCsv, ex.Message + Environment.NewLine + ex.StackTrace);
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
						   // Only sets the flag. The code that opened the dialog reads it to
						   // decide whether to import.
						   ProceedProcess = true;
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
