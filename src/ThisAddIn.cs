/*
 * Startup handler for the Word add-in that reads the settings file, records the last-write time of
 * the user's Repository.sdf under the Sysavel root, and hooks Word's before-save and before-close
 * events.
 */
using System;
using System.IO;
using CalriTix.MyClass;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTix
{
	public sealed partial class ThisAddIn
	{
		private void ThisAddIn_Startup(object sender, System.EventArgs e)
		{
			// 環境設定ファイルの読込（リボンのFolderCheckより前に必要）
			if (ClsDB.GetSettei("settings.txt") == "")
			{
				// The flag is raised only when GetSettei returns an empty string.
				SetteiRead_F = true;
			}
			// 終了時に比較する自分用Repositoryの更新日時
			MyDbupTime = File.GetLastWriteTime(ClsDB.GetSysavelRoot() + @"\SysavelES\" + CurrentKyokaID + @"\" + UserID + @"\Repository.sdf");

			this.Application.DocumentBeforeSave += new Word.ApplicationEvents4_DocumentBeforeSaveEventHandler(Application_DocumentBeforeSave);
			this.Application.DocumentBeforeClose += new Word.ApplicationEvents4_DocumentBeforeCloseEventHandler(Application_DocumentBeforeClose);
		}
	}
}
