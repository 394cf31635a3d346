/*
 * Registers the AutoCAD commands for importing InfoWorks ICM data into Civil 3D pipe networks,
 * exporting networks, editing part mappings, and showing help and about information. Every command
 * except IcmAbout first refreshes the static document, editor, database and Civil document fields
 * from the active drawing. Import, export and config also reload IcmSettings from the drawing.
 * Each dialog is shown modally and returns the user's choices through its view model. After import
 * or export, the chosen options are written back into the drawing's settings.
 */
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using C3d_InfoworksIcm_Core.Common;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreC3d.ACA;
using C3d_InfoworksIcm_CoreC3d.C3D;
using C3d_InfoworksIcm_CoreC3d.Settings;
using C3d_InfoworksIcm_CoreC3d.ViewModels;
using C3d_InfoworksIcm_CoreUi.Localization;
using C3d_InfoworksIcm_CoreUi.Ui;
using C3d_InfoworksIcm_CoreUi.ViewModels;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Environment = System.Environment;
using C3d_InfoworksIcm_Core;
using Autodesk.AutoCAD.DatabaseServices;
using System.Diagnostics;
using System.Windows.Interop;
using System;
using System.IO;
using static C3d_InfoworksIcm_Core.Constructors;
using System.Threading;

namespace C3d_InfoworksIcm_CoreC3d
{
    public class Commands
    {
        /// <summary>
        /// These are static, so they hold the drawing that was active when a command last refreshed
        /// them, not necessarily the current one.
        /// </summary>
        public static CivilDocument CivilDoc;
        public static Document doc;
        public static Editor ed;
        public static Database db;
        /// <summary>
        /// A new instance is loaded from the drawing on each IcmConfig, IcmImport and IcmExport
        /// call, and SaveToDwg writes it back after import or export.
        /// </summary>
        public static IcmSettings icmSettings;
        public static IntPtr MainAppWindowHandle;

        [CommandMethod("IcmConfig")]
        public void IcmConfig()
        {
            // This call refreshes the document fields and settings before the configuration dialog
            // opens.
            LoadIcmSettings();
            LaunchConfigUi(true);
        }

        [CommandMethod("IcmImport")]
        public void IcmImport()
        {
            LoadIcmSettings();
            // The checkbox starts from the value saved in the drawing, and the user's final choice
            // is stored back into the settings once the import finishes.
            var vmIcmImport = new VmIcmImport
            {
                CreateAndImportPropertySets = icmSettings.ImportCreateAndImportPropertySets
            };
            
            var window = new DlgIcmImport(vmIcmImport);

			vmIcmImport.WindowHandle = new System.Windows.Interop.WindowInteropHelper(window).Handle;

            vmIcmImport.DocName = doc.Name;

            Application.ShowModalWindow(Application.MainWindow.Handle, window, false);

			// The dialog sets two separate flags: ProceedProcess alone triggers the import, while
			// the log and report below depend only on ExitWithoutImport.
			if (vmIcmImport.ProceedProcess)
			{
                // The structure (AeccDbStructure) and pipe (AeccDbPipe) property sets and their
                // definitions are built before PerformImport, so they exist when data is applied
                // to entities later. Each of the two pauses blocks for 2000 ms, adding four
                // seconds when this branch runs.
                if (vmIcmImport.CreateAndImportPropertySets)
				{
					//To update the Pop Up text window.
					PropertySetHelpers.CreatePropertySet("IcmNodeData", "ICM Node Data", "AeccDbStructure");
					ed.WriteMessage(Environment.NewLine + "ICM Structure Property Set Created...");
					PropertySetHelpers.CreatePropertySetDefinitions("IcmNodeData", vmIcmImport.NodePropertyList);
					ed.WriteMessage(Environment.NewLine + "ICM Structure Property Set Definitons Created...");
					//To update the Pop Up text window to see what happened.
					Thread.Sleep(2000);
                    PropertySetHelpers.CreatePropertySet("IcmConduitData", "ICM Conduit Data", "AeccDbPipe");
                    ed.WriteMessage(Environment.NewLine + "ICM Pipe Property Set Created...");
                    PropertySetHelpers.CreatePropertySetDefinitions("IcmConduitData", vmIcmImport.ConduitPropertyList);
                    ed.WriteMessage(Environment.NewLine + "ICM Pipe Property Set Definitons Created...");
                    //To update the Pop Up text window to see what happened.
                    Thread.Sleep(2000);
                }

                vmIcmImport.PerformImport();
			}

            if (vmIcmImport.ExitWithoutImport == false)
            {
                // In update mode the log is filed under UpdateNetworkName, otherwise under
                // NetworkName; all other arguments are the same.
                if (vmIcmImport.ImportMode == true)
				{
					Logger.AddToImportErrorLog(vmIcmImport.UpdateNetworkName, vmIcmImport.CsvReadPath, doc.Name,
						vmIcmImport.ImportPipeErrors, vmIcmImport.ImportStructureErrors);
				}
				else
				{
					Logger.AddToImportErrorLog(vmIcmImport.NetworkName, vmIcmImport.CsvReadPath, doc.Name,
						vmIcmImport.ImportPipeErrors, vmIcmImport.ImportStructureErrors);
				}

                var windowLogger = new DlgIcmImportErrorReport(vmIcmImport);

				vmIcmImport.WindowHandle = new System.Windows.Interop.WindowInteropHelper(windowLogger).Handle;

				// Because this window is modal, property set data is applied only after the user
				// closes the error report.
				Application.ShowModalWindow(Application.MainWindow.Handle, windowLogger, false);


                //Update property sets for entities if the creation and updating is set to true
                if (vmIcmImport.CreateAndImportPropertySets == true)
                {
                    PropertySetHelpers.ApplyPropertySetDataOnEntities(vmIcmImport);
                    Logger.AddToDebugLog(true, "DlgIcmImportErrorReport", "Property Sets Added");
                }

                icmSettings.ImportCreateAndImportPropertySets = vmIcmImport.CreateAndImportPropertySets;
                icmSettings.SaveToDwg();
            }
        }

        [CommandMethod("IcmExport")]
        public void IcmExport()
        {
            LoadIcmSettings();

            // When the drawing has no pipe networks, the command stops before any dialog appears
            // and prints the localized error on the command line.
            if (Network.GetPipeNetworks().Count == 0)
            {
                ed.WriteMessage(Environment.NewLine + Translation.Error_NoNetworks);
                return;
            }


            // The three curve options start from the values saved in the drawing and are copied
            // back into the settings after export.
            var vmIcmExport = new VmIcmExport
            {
                CurvePipeMode = icmSettings.ExportCurvePipeMode,
                CurveSegmentationFactor = icmSettings.ExportCurveSegmentationFactor,
                CurveTesselationFactor = icmSettings.ExportCurveTesselationFactor
            };


            var window = new DlgIcmExport(vmIcmExport);

			vmIcmExport.WindowHandle = new System.Windows.Interop.WindowInteropHelper(window).Handle;

			Application.ShowModalWindow(Application.MainWindow.Handle, window, false);


			if (vmIcmExport.ProceedProcess)
			{
                vmIcmExport.PerformExport();
            }

            if (vmIcmExport.ExitWithoutWrite == false)
            {
                Logger.AddToExportErrorLog(vmIcmExport.SelectedPipeNetwork.Name,
                    vmIcmExport.CsvWriteFullPath,
                    doc.Name, vmIcmExport.ExportPipeErrors,
                    vmIcmExport.ExportStructureErrors);

                var windowLogger = new DlgIcmExportErrorReport(vmIcmExport);

				vmIcmExport.WindowHandle = new System.Windows.Interop.WindowInteropHelper(windowLogger).Handle;

				Application.ShowModalWindow(Application.MainWindow.Handle, windowLogger, false);


                // These values are saved only when ExitWithoutWrite is false, so cancelled runs
                // leave the stored curve options unchanged.
                icmSettings.ExportCurvePipeMode = vmIcmExport.CurvePipeMode;
                icmSettings.ExportCurveSegmentationFactor = vmIcmExport.CurveSegmentationFactor;
                icmSettings.ExportCurveTesselationFactor = vmIcmExport.CurveTesselationFactor;
                icmSettings.SaveToDwg();
            }
        }

        [CommandMethod("IcmHelp")]
        public void IcmHelp()
        {
            LoadAcad();
            // The readme path is resolved under the folder returned by
            // Directories.AssemblyDirectory().
            var readmePath = System.IO.Path.Combine(Directories.AssemblyDirectory(), "Resources\\en-US\\Autodesk InfoWorks ICM Import-Export for Civil 3D Readme.pdf");
            // UseShellExecute lets the operating system open the PDF with its associated viewer;
            // disposing the Process object does not close that viewer.
            using var process = new Process { StartInfo = new ProcessStartInfo(readmePath) { UseShellExecute = true } };
            process.Start();
        }

        [CommandMethod("IcmAbout")]
        public void IcmAbout()
        {
            // This command calls neither LoadAcad nor LoadIcmSettings, so it neither reads nor
            // changes the shared static fields.
            var vmAbout = new VmIcmAbout();

            var window = new DlgAbout(vmAbout);

			vmAbout.WindowHandle = new System.Windows.Interop.WindowInteropHelper(window).Handle;

			Application.ShowModalWindow(Application.MainWindow.Handle, window, false);
        }

        private void LoadAcad()
        {
            doc = Application.DocumentManager.MdiActiveDocument;
            ed = doc.Editor;
            db = doc.Database;
            CivilDoc = CivilApplication.ActiveDocument;
        }

        #region "Helper Methods"

        private void LoadIcmSettings()
        {
            // The main window handle is captured on every settings load, so MainAppWindowHandle
            // always matches the current AutoCAD main window.
            MainAppWindowHandle = Application.MainWindow.Handle;

            // LoadAcad must run before the next step, because the error log folder is derived from
            // doc.Name.
            LoadAcad();
            // Create ErrorLogs based upon the actual drawing path. 
            // This is high priority otherwise the import and export wizard does not
            // have the file save path path for checking.
            Constructors.ErrorLogDirectory = Path.GetDirectoryName(doc.Name);

            // A fresh IcmSettings instance replaces any previous one, so values always come from
            // the active drawing rather than from an earlier command.
            icmSettings = new IcmSettings();
            icmSettings.LoadFromDwg();

        }

        /// <summary>
        /// This is called by IcmConfig and shows the part mapping configuration dialog modally over
        /// the AutoCAD main window.
        /// </summary>
        public static void LaunchConfigUi(bool syncSaveWithPartsLists)
        {
            var vm = new VmIcmConfiguration();
            vm.InitializeVm(true);

            var window = new DlgIcmPartMappingConfigurations(vm);

            Application.ShowModalWindow(Application.MainWindow.Handle, window, false);
      
        }
        #endregion
    }
}
