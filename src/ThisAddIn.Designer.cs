namespace CalriTix
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Microsoft.Office.Tools.Word;
	using Microsoft.Office.Interop.Word;
	using CalriTix.MyClass;
	using Form = System.Windows.Forms.Form;
	
	[Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
	public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
	{
		public int W_size = 1920;
		public float F_size = 10;
		public string CD_DATA_PATH = @"\KeirinkanDB_Install\SysavelES";
		
		public bool MydataUpdate_F = true;

		public string NetworkPath = "";
		public string LocalPath = "";
		public string UserPath = "";
		public string UserID = "";
		public string UserName = "";
		public string CurrentGakkouID = "SysavelES";
		public string CurrentKyokaID = "MATH";
		public string InstallKyoka = "";
		public string CurrentGakunen = "";		
		public string CurrentDaishi = "";	
		public string ImageFolderPath;

		public Dictionary<string, string> UsersDic = new Dictionary<string, string>();
		public List<string> ControlsList = new List<string>();
		public List<string> DocumentsList = new List<string>();
		public List<string> MondaiList = new List<string>();

		public bool KanrishaMode = false;		
		public bool SetteiRead_F = false;	
		public DateTime MyDbupTime;
		public bool OverWrite_F = false;	
		public string OverWrite_ID;
		public string OverWrite_Word;
		public bool Sushiki30_F = false;	
		
		public string PrintTemplate = "指定なし";
		public string PrintTemplate_M = "指定なし";
		public string PrintTemplate_S = "指定なし";
		public string NamesTitleShurui = "書式";	
		public int PrintFolderMode = 0;

		public UserForms.UserControl_MakePrint userControlMakePrint;
		public UserForms.UserControl_MakeQuestion userControlMakeQuestion;
		public UserForms.UserControl_UpdateQuestion userControlUpdateQuestion;

		public UserForms.UserControl_UpdatePrint userControlUpdatePrint;

		public UserForms.Form_PrintNew formPrintNew;
		public UserForms.Form_Settings formSettings;
	
		public Microsoft.Office.Tools.CustomTaskPane myCustomTaskPane;
		public Microsoft.Office.Tools.CustomTaskPane myCustomTaskPane2;
		public UserForms.Form_PrintMentenance formPrintMnt;
				
		public string CurrentDocName = null;
		public int callQuestionMode = 0;
		public int PrintMakeMode = 0;
		
		public int kyoukaSentaku = 0;
		public string PrintID = null;
		public string MondaiID = null;
		public string RuidaiID = null;
		public string PrintTitle = null;
		public string pdfName = null;
		public string PrintCategry = null;
		public string PrintFolder = null;
		public string PrintNameColumnQ = null;
		public string PrintNameColumnA = null;
		public string PrintNameColumnC = null;
		public bool PrintMake_F = false;
		public bool DocumentSave_F = false;
		public bool NotAutosave_F = false;
		public string NamesTitle = null;
		public string OldWordName = null;
		public string OldTitleName = null;

		public int SaveInterval = 0;		

		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		private object missing = System.Type.Missing;

		private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
		{
			try
			{

				string rootPath = ClsDB.GetSysavelRoot();
				string backfolder = rootPath + @"\SysavelES\TEMP\BACK";

				string settei = rootPath + @"\SysavelES\Configure.sdf";

				try
				{
					string uid = Globals.ThisAddIn.UserID;
					string kid = Globals.ThisAddIn.CurrentKyokaID;
					string userPath = Globals.ThisAddIn.UserPath;
					string gakkou = rootPath + @"\SysavelES";
					string updatepath = gakkou + @"\" + kid + @"\" + uid + @"\Repository.sdf";
					DateTime updatetime = File.GetLastWriteTime(updatepath);
					string hensoutemp = gakkou + @"\" + kid + @"\" + uid;
					string sysavelFolder = userPath + @"\SysavelDB\" + uid + @"\" + kid + @"\DB_BACK";
					// ローカルファイルの更新終了
					if (Globals.ThisAddIn.MyDbupTime < updatetime)
					{
						ArrayList myErrorPath = new ArrayList();
						ClsDB.CopyDirectory(hensoutemp, sysavelFolder, true, myErrorPath);

						//ネットワークのUserData
						string netPath = Globals.ThisAddIn.NetworkPath + @"\SysavelDB\SysavelES\UserData";
						// ローカルのUserData
						string localPath = userPath + @"\SysavelDB";

						// 存在しなら、作成フォルダ
						if (!Directory.Exists(netPath)) Directory.CreateDirectory(netPath);
						// コピー実行
						ClsDB.CopyDirectory(localPath, netPath, true, myErrorPath);
					}

					// settingの書き込みはここ
					ClsDB.SetSettei("settings.txt");
					string uname = Globals.ThisAddIn.UserID + ".txt";

					ClsDB.SetSettei(uname);

				}
				catch { }


				if (File.Exists(settei))
				{
					string userName = Environment.UserDomainName + "\\" + Environment.UserName;
					string[] myTEpath = Directory.GetFiles(ClsDB.GetSettings("TempFolder") + @"\", "*.*");
					// *権限
					foreach (string file in myTEpath)
					{
						try
						{
							ClsDB.AddFileSecurity(file, userName, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
							File.Delete(file);
						}
						catch
						{ }
					}

					string[] myBKpath = Directory.GetFiles(backfolder + @"\", "*.*");
					// *権限
					foreach (string file in myBKpath)
					{
						try
						{
							ClsDB.AddFileSecurity(file, userName, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
							File.Delete(file);
						}
						catch
						{ }
					}
				}

			}
			catch { }

		}

		private void Application_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document doc, ref bool Cancel)
		{
			//開いた設定のFORMがあれば最前面に
			if (Globals.ThisAddIn.formSettings != null)
			{
				Globals.ThisAddIn.formSettings.WindowState = System.Windows.Forms.FormWindowState.Normal; Globals.ThisAddIn.formSettings.BringToFront();
			}

			if (Globals.ThisAddIn.Application.Documents.Count == 1)
			{
				if (ClsWord.IsMyDocument(doc.Name) == true)
				{
					string msg = "";
					if (doc.Saved == false) msg = "この文書は保存されていませんが " + Environment.NewLine;
					DialogResult result =
						MessageBox.Show(msg + "[サンプル小学校ＤＢシステム] を終了しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result == DialogResult.No)
					{
						Cancel = true;
					}
					else
					{
						doc.Saved = true;
					}
				}
			}

			//閉じる文書の作業ウィンドウを削除
			if (!Cancel) ClsWord.DeleteCustomPanes(doc.Name);
		}

		private void Application_DocumentBeforeSave(Microsoft.Office.Interop.Word.Document doc, ref bool SaveAsUI, ref bool Cancel)
		{
			if (!SaveAsUI)
			{
				if (ClsWord.IsMyDocument(doc.Name) == true)
				{
					//プリント文書保存　整理あり
					if (doc.Name.Contains("プリント"))
					{
						string panelName = ClsWord.GetPanelName(doc.Name);
						if (!Globals.ThisAddIn.DocumentSave_F)
						{
							int retSavePrint = ClsWord.SavePrint(panelName);
							if (retSavePrint == 0)
							{
								string message = "";
								if (Sushiki30_F == true)
								{
									UserForms.Form_PrintSavedMess frm = new UserForms.Form_PrintSavedMess();
									frm.ShowDialog();
									Sushiki30_F = false;
									doc.Saved = true;
								}
								else
								{
									message = "プリントをデータベースに登録しました！";
									MessageBox.Show(message);
								}
							}
							else if (retSavePrint == -9)
							{
								Cancel = true;
								return;
							}
							else
							{
								MessageBox.Show("プリントの登録に失敗しました！");
								Cancel = true;
								return;
							}
						}
					}

					//問題
					if (doc.Name.Contains("問題"))
					{
						if (!Globals.ThisAddIn.DocumentSave_F)
						{
							string panelName = ClsWord.GetPanelName(doc.Name);
							int retSaveQuestion = ClsWord.SaveQuestion(panelName);
							if (retSaveQuestion == 0)
							{
								string message = "";
								if (Sushiki30_F == true)
								{
									UserForms.Form_QuestionSavedMess frm = new UserForms.Form_QuestionSavedMess();
									frm.ShowDialog();
									Sushiki30_F = false;
									doc.Saved = true;
								}
								else
								{
									message = "問題をデータベースに登録しました！";
									MessageBox.Show(message);
								}
							}
							else if (retSaveQuestion == -9)
							{
								Cancel = true;
								return;
							}
							else
							{
								MessageBox.Show("問題の登録に失敗しました！");
								Cancel = true;
								return;
							}
						}
					}

					//プリント・問題文　共通　制限なく保存できる
					try
					{
						if (doc.Name.Contains("書式"))
						{
							int retTemplate = ClsWord.SaveTemplate();
							if(retTemplate != 0)
							{
								if(retTemplate == -9)
								{
									Cancel = true;
									return;
								}
								else
								{
									MessageBox.Show("書式の登録に失敗しました！");
									Cancel = true;
									return;
								}
							}
						}
					}
					catch
					{
						MessageBox.Show("書式の登録に失敗しました！");
						Cancel = true;
						return;
					}

					try
					{
						if (doc.Name.Contains("名前欄"))
						{
							int retNamesTitle = ClsWord.SaveNameColumn();
							if (retNamesTitle != 0)
							{
								if (retNamesTitle == -9)
								{
									Cancel = true;
									return;
								}
								else
								{
									MessageBox.Show("タイトル・名前欄の登録に失敗しました！");
									Cancel = true;
									return;
								}
							}
						}
					}
					catch
					{
						MessageBox.Show("タイトル・名前欄の登録に失敗しました！");
						Cancel = true;
						return;
					}
				}
			}
		}

		//その他プログラム
		public void InsertPicture(string FileName, int wraptype)
		{
			int intS = Application.Selection.Start;
			int intE = Application.Selection.End;

			if (FileName != null)
			{
				object m = System.Type.Missing;
				object start = intS;
				object end = intE;
				Microsoft.Office.Interop.Word.Range wordRange = Application.ActiveDocument.Range(ref start, ref end);
				wordRange.Select();
				object range = wordRange;
				Microsoft.Office.Interop.Word.InlineShape iShape = Application.Selection.InlineShapes.AddPicture(FileName, ref m, ref m, ref range);

				Microsoft.Office.Interop.Word.Shape s = iShape.ConvertToShape();
				switch (wraptype)
				{
					case 0:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapInline;
						break;
					case 1:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapSquare;
						break;
					case 2:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapTight;
						break;
					case 3:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapThrough;
						break;
					case 4:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapTopBottom;
						break;
					case 5:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapBehind;
						break;
					case 6:
						s.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapNone;
						break;
				}
			}
		}

		public void HensuClear()
		{
			CurrentDocName = null;
			
			PrintID = null;
			MondaiID = null;
			RuidaiID = null;
			MondaiList.Clear();
			PrintTitle = null;
			PrintCategry = null;
			PrintFolder = null;
			PrintTemplate = "指定なし";
			PrintNameColumnQ = null;
			PrintNameColumnA = null;
			PrintNameColumnC = null;
			PrintMake_F = false;
			DocumentSave_F = false;
			NotAutosave_F = false;
			NamesTitle = null;
			NamesTitleShurui = "書式";
			OldWordName = null;
			OldTitleName = null;
		}

		#region VSTO generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		public ThisAddIn(global::Microsoft.Office.Tools.Word.ApplicationFactory factory, global::System.IServiceProvider serviceProvider)
			: 
				base(factory, serviceProvider, "AddIn", "ThisAddIn")
		{
			Globals.Factory = factory;
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		private void InternalStartup()
		{
			this.Startup += new System.EventHandler(this.ThisAddIn_Startup);
			this.Shutdown += new System.EventHandler(this.ThisAddIn_Shutdown);
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		private void StartCaching(string MemberName)
		{
			((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).StartCaching(this, MemberName);
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		private void StopCaching(string MemberName)
		{
			((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).StopCaching(this, MemberName);
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		private bool IsCached(string MemberName)
		{
			return ((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).IsCached(this, MemberName);
		}

		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void BeginInitialization()
		{
			BeginInit();
			this.CustomTaskPanes.BeginInit();
			this.VstoSmartTags.BeginInit();
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void EndInitialization()
		{
			this.VstoSmartTags.EndInit();
			this.CustomTaskPanes.EndInit();
			EndInit();
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeCachedData()
		{
			if ((DataHost == null))
			{
				return;
			}
			if (((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).IsCacheInitialized)
			{
				((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).FillCachedData(this);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeData()
		{
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		private bool NeedsFill(string MemberName)
		{
			return ((Microsoft.Office.Tools.ICachedDataProvider)(DataHost)).NeedsFill(this, MemberName);
		}

		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void BindToData()
		{
		}

		/// <summary>
		/// The host-specific customization.  It must be declared as "public" and "using" 
		/// the specified host APIs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		internal global::Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
		
		/// <summary>
		/// The host-specific customization.  It must be declared as "public" and "using" 
		/// the specified host APIs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		internal global::Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;
		
		/// <summary>
		/// The host-specific customization.  It must be declared as "public" and "using" 
		/// the specified host APIs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		internal global::Microsoft.Office.Interop.Word.Application Application;
		
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeControls()
		{
			this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
			this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeComponents()
		{
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void Initialize()
		{
			base.Initialize();
			this.Application = this.GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), "Application");
			Globals.ThisAddIn = this;
			System.Windows.Forms.Application.EnableVisualStyles();
			InitializeCachedData();
			InitializeControls();
			InitializeComponents();
			InitializeData();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void FinishInitialization()
		{
			this.InternalStartup();
			this.OnStartup();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void InitializeDataBindings()
		{
			this.BeginInitialization();
			this.BindToData();
			this.EndInitialization();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void OnShutdown()
		{
			((System.IDisposable)(this.VstoSmartTags)).Dispose();
			((System.IDisposable)(this.CustomTaskPanes)).Dispose();
			base.OnShutdown();
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override global::Microsoft.Office.Tools.Ribbon.IRibbonExtension[] CreateRibbonObjects()
		{
			return new global::Microsoft.Office.Tools.Ribbon.IRibbonExtension[] { new Ribbon1() };
		}
		
		#endregion
	}

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
	internal sealed partial class Globals
	{
		private Globals()
		{
		}

		private static ThisAddIn _ThisAddIn;

		private static global::Microsoft.Office.Tools.Word.ApplicationFactory _factory;

		private static ThisRibbonCollection _ThisRibbonCollection;

		internal static ThisAddIn ThisAddIn
		{
			get { return _ThisAddIn; }
			set
			{
				if ((_ThisAddIn == null))
				{
					_ThisAddIn = value;
				}
				else
				{
					throw new System.NotSupportedException();
				}
			}
		}

		internal static global::Microsoft.Office.Tools.Word.ApplicationFactory Factory
		{
			get { return _factory; }
			set
			{
				if ((_factory == null))
				{
					_factory = value;
				}
				else
				{
					throw new System.NotSupportedException();
				}
			}
		}

		internal static ThisRibbonCollection Ribbons
		{
			get
			{
				if ((_ThisRibbonCollection == null))
				{
					_ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
				}
				return _ThisRibbonCollection;
			}
		}
	}

	internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
	{
		internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory) :
				base(factory)
		{
		}
	}
}
