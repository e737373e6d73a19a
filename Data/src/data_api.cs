/*
 * Holds the application's shared state behind a single DataAPI instance: license values, app
 * definitions, saved UI settings and tree data, stored company data, and the static lists of
 * visible and enabled option sites. UI settings and company data sit in two DataContract classes
 * saved as JSON, and company data is kept as dated files in one folder, from which the newest
 * readable file is loaded. Company lists are exported to Shift-JIS CSV or to Excel workbooks
 * through late-bound COM, both split into numbered files of a set row count, and CSV files can be
 * imported back. It also works out how many companies may still be fetched for a site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Activation;
using BasicWidget;
using CommonTypes;
using Utility;
using Microsoft.VisualBasic;

namespace Data
{
	[System.Runtime.Serialization.DataContract()]
	public class TreeNodeSaveDeta
	{
		/// <summary>
		/// Only site, dataType and nodeData are serialized. The second constructor converts a
		/// WinForms node collection into that serializable list.
		/// </summary>
		public TreeNodeSaveDeta(SourceWebSite s, DataType d, List<TreeNodeData> nd) { site = s; dataType = d; nodeData = nd; }
		public TreeNodeSaveDeta(SourceWebSite s, DataType d, System.Windows.Forms.TreeNodeCollection tc) : this(s, d, TreeNodeUtl.convertToTreeNodeDataList(tc)) { }
		[System.Runtime.Serialization.DataMember()]
		public SourceWebSite site { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public DataType dataType { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public List<TreeNodeData> nodeData { get; set; }
		/// <summary>
		/// Builds a new node collection from nodeData on every read, so changes made to the
		/// returned collection are not stored back.
		/// </summary>
		public System.Windows.Forms.TreeNodeCollection nodeCollectionData { get { return TreeNodeUtl.convertFromTreeNodeDatas(nodeData); } }
	}
	
	public class DataAPI
	{
 		/// <summary>
 		/// Set once by the constructor and read by code that holds no reference to the object, such
 		/// as ActivationGetter.parseOption and the export methods.
 		/// </summary>
 		public static DataAPI instance { get; private set; }

		public string appVersion 
		{
			get
			{
				// A ClickOnce-deployed copy reports its deployment version; otherwise the product
				// version of the application is returned.
				if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
				{
					var dp = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;
					return dp.CurrentVersion.ToString();
				}
				else
				{
					return System.Windows.Forms.Application.ProductVersion;
				}
			}
		}

		public string userName
		{
			get { return activationValues.userName; }
			set { activationValues.userName = value; }
		}

		public string userPass
		{
			get { return activationValues.userPass; }
			set { activationValues.userPass = value; }
		}

		public List<string> saveFilePaths { get; private set; }
		/// <summary>
		/// Both properties read through m_saveData_UI, so after loadData_UI replaces that object
		/// they return the loaded values.
		/// </summary>
		public List<TreeNodeSaveDeta> treeNodeSaveDatas { get { return m_saveData_UI.treeNodeDatas; } set { m_saveData_UI.treeNodeDatas = value; } }
		public ApplicationSettings applicationSettings { get { return m_saveData_UI.applicationSettings; } }

		public ReportSender reportSender { get; private set; }

		private static List<SourceWebSite> m_visibleSites = new List<SourceWebSite>();
		private static List<SourceWebSite> m_enableOptionSites = new List<SourceWebSite>();

		/// <summary>
		/// The setter casts the value back to List&lt;SourceWebSite&gt; and keeps it, so it must be
		/// given a list of that type. The getter hands out a read-only view.
		/// </summary>
		public static IList<SourceWebSite> visibleSites { get { return m_visibleSites.AsReadOnly(); } set { m_visibleSites = (List<SourceWebSite>)value; } }
		public static IList<SourceWebSite> enableOptionSites { get { return m_enableOptionSites.AsReadOnly(); } }

		public DataGetResultCollection dataGetResultCollection { get; private set; }

		public Activation.IActivationValues activationValues { get; private set; }
		public AppDefinesBase appDefines{ get; private set; }
		public ActivationGetter activationGetter { get; private set; }
		public IMainData mainData { get; private set; }
		
		/// <summary>
		/// An option is in use only when the user has switched it on in the settings and the
		/// license also allows it.
		/// </summary>
		public bool usingOptionFax { get { return applicationSettings.enableOptionFax && activationValues.availableOptionFax; } }
		public bool usingOptionEmail { get { return applicationSettings.enableOptionMail && activationValues.availableOptionMail; } }

		[System.Runtime.Serialization.DataContractAttribute()]
		private class SaveData_UI	
		{
			public SaveData_UI() { treeNodeDatas = new List<TreeNodeSaveDeta>(); applicationSettings = new ApplicationSettings(); }
			[System.Runtime.Serialization.DataMemberAttribute()]
			public ApplicationSettings applicationSettings { get; set; }
			[System.Runtime.Serialization.DataMemberAttribute()]
			public List<TreeNodeSaveDeta> treeNodeDatas { get; set; }
		}

		[System.Runtime.Serialization.DataContractAttribute()]
		private class SaveData_CompanyInfos
		{
			public SaveData_CompanyInfos() { divCompanyInfo = new List<CompanyInfo>(); blackCompanyInfo = new List<CompanyInfo>(); blackURLCompanyInfo = new List<CompanyInfo>(); }
			[System.Runtime.Serialization.DataMemberAttribute()]
			public List<CompanyInfo> divCompanyInfo { get; set; }
			[System.Runtime.Serialization.DataMemberAttribute()]
			public List<CompanyInfo> blackCompanyInfo { get; set; }
			[System.Runtime.Serialization.DataMemberAttribute()]
			public List<CompanyInfo> blackURLCompanyInfo { get; set; }
		}

		#region 保存関連
		/// <summary>
		/// These objects are replaced wholesale by loadData_UI and loadData_CompanyInfos, so other
		/// code must read through these fields and not hold on to the old objects.
		/// </summary>
		private Data.SaveData_UI m_saveData_UI;
		private Data.SaveData_CompanyInfos m_saveData_CompanyInfos;

		/// <summary>
		/// Each serializer is built once for its class and reused for every save and load.
		/// </summary>
		private System.Runtime.Serialization.Json.DataContractJsonSerializer m_saveDataSerializer_UI;
		private System.Runtime.Serialization.Json.DataContractJsonSerializer m_saveDataSerializer_CompanyInfos;

		public DataAPI(IActivationValues activation, AppDefinesBase appDef, IMainData mainData, CommonTypes.IAgentMonitor monitor)
		{					
			activationValues = activation;
			appDefines = appDef;
			this.mainData = mainData;
			m_agentMonitor = monitor;
			saveFilePaths = new List<string>();

			m_saveData_UI = new Data.SaveData_UI();
			m_saveData_CompanyInfos = new Data.SaveData_CompanyInfos();

			m_saveDataSerializer_UI = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(Data.SaveData_UI));
			m_saveDataSerializer_CompanyInfos = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(Data.SaveData_CompanyInfos));

			reportSender = new ReportSender(appDefines.reportApiUrl);
			dataGetResultCollection = new DataGetResultCollection(appDefines.saveResultFileName);
			activationGetter = new ActivationGetter(this);

			//保存フォルダがなければ作成
			if (!System.IO.Directory.Exists(appDefines.companyInfosSaveFolder))
			{
				System.IO.Directory.CreateDirectory(appDefines.companyInfosSaveFolder);
			}
			
			// The single-instance check runs after the members and the save folder are set up. A
			// second construction throws and leaves the first instance in place.
			if (instance != null) { throw new InvalidOperationException("実装ミス。DataAPIのコンストラクタは一度のみ呼ぶ"); }
			instance = this;
		}

		 //取得出来るサイトを追加、削除
		public static void addVisibleSite(SourceWebSite site)
		{
			// Duplicates are not checked here; Remove drops only the first matching entry.
			m_visibleSites.Add(site);
		}

		public static void removeVisibleSite(SourceWebSite site)
		{
			m_visibleSites.Remove(site);
		}

		public static void setEnableSitesOnCustom(string siteStr)
		{
			// The list is rebuilt from scratch. Each comma-separated entry is parsed as a
			// SourceWebSite name or number, and entries that Enum.Parse rejects, such as an empty
			// string, are skipped, so an empty input leaves no sites enabled.
			m_enableOptionSites.Clear();

			var sites = System.Text.RegularExpressions.Regex.Split(siteStr, ",");
			foreach (var s in sites)
			{
				SourceWebSite site;
				try
				{
					site = (SourceWebSite)Enum.Parse(typeof(SourceWebSite), s);
					setEnableSitesOnCustom(site);
				}
				catch (ArgumentException)
				{
					continue;
				}
			}
		}

		public static void setEnableSitesOnCustom(SourceWebSite site)
		{
			m_enableOptionSites.Add(site);
		}

		public static bool isEnableAsOptionSite(SourceWebSite site)
		{
			//オプション機能ではないならtrue
			if (!isOptionSite(site)) return true;

			//有効なサイトであればtrue
			return m_enableOptionSites.Contains(site);
		}

		public static bool isOptionSite(SourceWebSite site)
		{
			//オプション機能のサイトだったら
			//trueを返す
			if (17 <= (int)site &&
				(int)site <= 34)
			{
				return true;
			}

			return false;
		}

		public void sendReport(ReportLevel level, ReportType type, string memo, bool memoToDB)
		{
			// Every report carries the stored user name and password.
			reportSender.sendReport(userName, userPass, level, type, memo, memoToDB);
		}

		public void saveData_UI(string path)
		{
			// An existing file is deleted first, and the method waits half a second before
			// creating the file again.
			if (System.IO.File.Exists(path))
			{
				System.IO.File.Delete(path);
				System.Threading.Thread.Sleep(500);
			}

			using (var fs = System.IO.File.Open(path, System.IO.FileMode.Create))
			{
				m_saveDataSerializer_UI.WriteObject(fs, m_saveData_UI);
			}
		}

		public void loadData_UI(string path)
		{
			// A missing file keeps the current settings. Otherwise the loaded object replaces both
			// the settings and the tree data.
			if (!System.IO.File.Exists(path)) return;

			using (var fs = System.IO.File.Open(path, System.IO.FileMode.Open))
			{
				m_saveData_UI = (Data.SaveData_UI)m_saveDataSerializer_UI.ReadObject(fs);
			}
		}

		public void saveData_CompanyInfos()
		{
			//被らないファイル名を作成
			uint i = 0;
			string filePath = "";
			do
			{
				// Picks the lowest free suffix for today's date. For example, if the _0.dat and
				// _1.dat files for today already exist, the data goes to _2.dat.
				filePath = appDefines.companyInfosSaveFolder + "\\" + System.DateTime.Today.ToString("yyyy_MM_dd_") + i.ToString() + ".dat";
				i++;
			} while (System.IO.File.Exists(filePath));

			saveData_CompanyInfos(filePath);
		}

		//return 正常読み込み(データ無し含む) true 異常 false
		public bool loadCompanyInfosData()
		{
			//保存されているファイル一覧を作成
			var filePaths = System.IO.Directory.GetFiles(appDefines.companyInfosSaveFolder);
			//データがなければ終了
			if (filePaths.Length == 0) return true;

			List<System.IO.FileInfo> fileInfos = new List<System.IO.FileInfo>();
			foreach (var p in filePaths)
			{
				fileInfos.Add(new System.IO.FileInfo(p));
			}


			bool loadAll = true;	//全て読み込み出来たか
			bool isLoaded = false;	//なんのデータでも良いので読み込み出来たか
			System.IO.FileInfo loadedFile = null;

			//最後に保存されたデータ順にソート
			fileInfos.Sort(compareFileLastWriteTime);
			
			//読み込みに成功するまで最後に保存されたデータから順に
			for (int i = 0; i < fileInfos.Count; i++)
			{
				// Files are tried newest first, and the first one that loads is kept. Each file
				// that fails before it is moved into the failed subfolder, which GetFiles does not
				// list on later runs. Every older file after the loaded one is deleted.
				if (fileInfos[i].Exists)
				{
					if (!isLoaded)
					{
						//読み込みを試す
						try
						{
							loadData_CompanyInfos(fileInfos[i].FullName);
							//読み込めたので終了
							isLoaded = true;
							loadedFile = fileInfos[i];
						}
						catch (Exception)
						{
							//読み込めなかったのでfailedフォルダに移動
							try
							{
								//失敗した時用フォルダ作成
								string failedFolderPath = appDefines.companyInfosSaveFolder + "\\failed";
								if (!System.IO.Directory.Exists(failedFolderPath))
								{
									System.IO.Directory.CreateDirectory(failedFolderPath);
								}

								fileInfos[i].MoveTo(failedFolderPath + "\\" + fileInfos[i].Name);
							}
							catch (Exception)
							{
							}
							loadAll = false;
						}
					}
					else
					{
						//不必要ファイルを消しておく
						try
						{
							System.IO.File.Delete(fileInfos[i].FullName);
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// Returns true only when nothing was saved or the newest file loaded. Falling back to
			// an older file shows a notice and still returns false, as does a total failure.
			if (isLoaded)
			{
				if (!loadAll)
				{
					System.Windows.Forms.MessageBox.Show("前回保存した企業データの読み込みに失敗しましたので、バックアップデータを読み込みました。一部の企業データが失われている可能性があります。\r\n読み込んだデータは " + loadedFile.LastWriteTime.ToString() + " に保存されたデータです" , "読み込み結果", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				else
				{
					//読み込み成功
					return true;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("前回保存した企業データの読み込みに失敗しました。", "読み込み失敗", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			return false;
		}

		public void saveCompanyInfosToCSV(string path, List<CompanyInfo> infos, IProgressDialog prgDlg, int divThreshold)
		{
			prgDlg.setMessage("CSVデータ書き込み中");

			saveFilePaths.Clear();

			//分割の閾値設定(下限-なしで全要素が当てはまる)
			if(divThreshold <=0)
			{
				// A threshold of zero or less puts every row into one file; with no rows that file
				// holds the header alone.
				divThreshold = Math.Max(infos.Count, 1);
			}

			//無料版ならば電話番号で昇順ソートを行う
			if(DataAPI.instance.activationValues.isTrial)
			{
				// Trial exports are put through CompanyInfoUtl.sortByScore before the rows are
				// split into files.
				CompanyInfoUtl.sortByScore(infos);
			}


			int curIdx = 0;
			// Example: 2500 rows with a threshold of 1000 give 2500/1000+1 = 3 files holding 1000,
			// 1000 and 500 rows. 1000 rows with a threshold of 1000 give 2 minus 1 = 1 file.
			int divNum = infos.Count / divThreshold + 1;
			if(infos.Count == divThreshold) divNum--;	//余りが出ない→余計な要素を作らないために

			for (int d = 0; d < divNum; d++)
			{
				string filePath = path;
				// A single file keeps the given path; several files get _0, _1 and so on inserted
				// before the extension.
				if(divNum > 1)
				{
					//例) "C:\hoge\fuga.xls" ⇒ "C:\hoge\fuga_0.xls" 拡張子はそのまま
					filePath = (System.IO.Path.GetDirectoryName(path))
						+ "\\" + (System.IO.Path.GetFileNameWithoutExtension(path)) + "_" + d.ToString()
						+ (System.IO.Path.GetExtension(path));
				}

				// Each file is overwritten and written in Shift-JIS, and its path is recorded in
				// saveFilePaths before any row is written.
				System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath, false, Encoding.GetEncoding("SJIS"));
				try
				{
					saveFilePaths.Add(filePath);

					if (DataAPI.instance.activationValues.isTrial)
					{
						// Trial files start with a promotional block holding two HYPERLINK
						// formulas, placed above the header line.
						string ad = "\n▼Urizoならメールアドレス、FAX番号入りの営業名簿が手軽に作成出来ます▼\n\n■■■■■■■■■■■\u3000☆今ならお得なキャンペーン実施中☆\u3000■■■■■■■■■■■\n\n↓お得なキャンペーン情報や製品版の詳細はコチラ↓\n=HYPERLINK(\"" + appDefines.purchaseUrl("csv") + "\")\n\n↓ご不明な点がございましたらお気軽にお問合せください↓\n=HYPERLINK(\"" + appDefines.inquiryUrl("csv") + "\")\n\n■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■\n※上記製品版紹介枠は無料版で出力されたエクセルデータにのみ表示されます\n\n\n";
						writer.Write(ad);
					}

					string headerText = CompanyInfo.getCSVHeaderLineString() + System.Environment.NewLine;
					writer.Write(headerText);

					// curIdx runs across all files, so each file continues where the previous one
					// stopped. A cancel or running out of rows returns from the whole method; the
					// finally block still closes the current file, and files already written
					// remain.
					for (int i = 0; i < divThreshold; i++)
					{
						if (prgDlg.isCancelButtonClicked)
							return;
						// Pumping messages keeps the progress dialog responsive and lets a click
						// on its cancel button be seen.
						System.Windows.Forms.Application.DoEvents();

						if (infos.Count > 0) prgDlg.progress(100 * (curIdx) / infos.Count);

						if (curIdx >= infos.Count) //最後だったら終了
						{
							return;
						}

						var c = infos[curIdx];
						string text = c.toCSVRowString() + System.Environment.NewLine;
						writer.Write(text);

						curIdx++;
					}
				}
				finally
				{
					if(writer != null)
					{
						writer.Dispose();
					}
				}
			}
		}

		public void loadCompanyInfosFromCSV(string path, IProgressDialog prgDlg)
		{
			try
			{
				prgDlg.setMessage("CSVヘッダ確認中");
				System.Windows.Forms.Application.DoEvents();

				//プログレス用の行数確認
				int allCount=0;
				// This first pass only counts lines up to the first empty one, to scale the
				// progress bar; the header line is included in the count.
				using (System.IO.StreamReader sr = new System.IO.StreamReader(System.IO.File.OpenRead(path)))
				{
					while (!String.IsNullOrEmpty(sr.ReadLine())) allCount++;
				}

				var tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(path, System.Text.Encoding.GetEncoding("Shift_JIS"));
				using (tfp)
				{
					tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
					tfp.SetDelimiters(new string[] { "," });

					//列名の対応表を作る
					var fields = tfp.ReadFields();
					var propNames = new List<string>();
					// Each header cell must equal the display name of some CompanyInfo property,
					// and propNames[i] then names the property for column i. One unknown header
					// aborts the import through the outer catch.
					for (int i = 0; i < fields.Length; i++)
					{
						foreach (var prop in CompanyInfo.propertyNames)
						{
							if (fields[i] == CompanyInfo.getDisplayNameFromPropertyName(prop))
							{
								propNames.Add(prop);
								break;
							}
						}
						if (propNames.Count < i + 1)
						{
							//列名が見つからなかった
							throw new System.IO.InvalidDataException("CSVファイルに不明なヘッダが入っています");
						}
					}
					
					//読み込みを開始する
					CompanyInfo.withMakeUniform = false;

					var compInfos = new List<CompanyInfo>();

					int prg = -1;
					prgDlg.setMessage("CSV読み込み中 ");

					while (!tfp.EndOfData)
					{
						// A cancel stops reading, but the rows read so far are still imported and
						// saved below.
						if (prgDlg.isCancelButtonClicked)
							break;

						// A row that fails, for example one with more fields than the header, is
						// dropped without notice and reading goes on.
						try
						{
							//1行ファイルから読み込む
							var result = tfp.ReadFields();
							var c = new CompanyInfo();
							for (int i = 0; i < result.Length; i++)
							{
								c.setPropertyValue(propNames[i], result[i]);
							}
							compInfos.Add(c);

							//プログレス表示
							if (prg != compInfos.Count * 100 / allCount)
							{
								// The dialog is updated only when the integer percentage changes.
								// For example, with allCount at 201 the value moves from 0 to 1 at
								// the third row, since 3*100/201 = 1.
								prg = compInfos.Count * 100 / allCount;
								prgDlg.setMessage("CSV読み込み中 " + compInfos.Count + "件");
								prgDlg.progress(prg);
								System.Windows.Forms.Application.DoEvents();
							}
						}
						catch (Exception)
						{
						}
					}

					//一時結果の保存
					prgDlg.setMessage("インポート処理中。データ量によっては時間がかかります。\n「応答なし」と表示される場合もしばらくお待ちください。");
					int newCount = 0;
					MainData.instance.addData(compInfos, out newCount, false, null);

					System.Windows.Forms.MessageBox.Show("CSVファイルから" + compInfos.Count + "件のデータを読み込みました\nその内、新規データは" + newCount + "件でした", "読み込み完了", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				// After the import a new dated company data file is written. This call is inside
				// the try, so a failure here also shows the error message.
				instance.saveData_CompanyInfos();
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("Urizoで収集したCSVファイルを選択してください。\r\n収集後、変更を加えたファイルは読み込めませんのでご注意ください。" , "読み込みエラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			finally
			{
				// withMakeUniform is off while rows are read and is set back to true here whatever
				// happened, including a header error.
				CompanyInfo.withMakeUniform = true;
			}

		}
		public void saveCompanyInfosToXls(string path, List<CompanyInfo> infos, IProgressDialog prgDlg, int divThreshold)
		{
			saveFilePaths.Clear();

			//分割の閾値設定(未指定で全要素が当てはまる)-負なら最大値、0なら未指定
			if (divThreshold <= 0)
			{
				// A threshold of zero or less puts every row into one workbook.
				divThreshold = infos.Count;
			}
			
			prgDlg.setMessage("データ書き込み中");
			//無料版ならば電話番号で昇順ソートを行う
			if (DataAPI.instance.activationValues.isTrial)
			{
				CompanyInfoUtl.sortByScore(infos);
			}
			//全ての会社のを書き込むために、先に列数が必要
			string templateFilePath = System.Windows.Forms.Application.StartupPath + "\\template_files\\";
			int firstWriteRow;
			//体験版と製品版で出力するフォーマットが違うのでどちらにするか選択
			if (DataAPI.instance.activationValues.isTrial)
			{
				switch (DataAPI.instance.activationValues.edition)
				{
					case TorvotiaEdition.torvotia: templateFilePath += @"datalist_template_free.xls"; break;
					case TorvotiaEdition.urizoex: templateFilePath += @"datalist_template_free_urizoex.xls"; break;
					
					default: templateFilePath += @"datalist_template_free.xls"; break;
				}
				// Trial templates take data from row 6 and the product template from row 2; the
				// header goes one row above, at writerIndex.
				firstWriteRow = 6;
			}
			else
			{
				templateFilePath += @"datalist_template_product.xls";
				firstWriteRow = 2;
			}
			
			//作られたエクセルファイルの行番号
			int writerIndex = firstWriteRow - 1;//writingBufferは0始まりなので

			//取得済みの企業から出力する
			int curIdx = 0;
			int divNum = infos.Count / divThreshold + 1;
			if (infos.Count == divThreshold) divNum--;	//余りが出ない→余計な要素を作らないために

			//エクセルを開くタイプを取る
			System.Type type = System.Type.GetTypeFromProgID("Excel.Application");
			//エクセルを開く
			object application = System.Activator.CreateInstance(type);

			// Excel is started once through its COM ProgID, and every call on it is made through
			// reflection. A cancel returns at once, but the finally blocks still save and close
			// the open workbook, quit Excel and release it, and they do the same on an error.
			try
			{
				//指定したデータベースのエクセルファイルを開く
				for (int d = 0; d < divNum; d++)
				{
					string filePath = path;
					if (divNum > 1)
					{
						//例) "C:\hoge\fuga.xls" ⇒ "C:\hoge\fuga_0.xls" 拡張子はそのまま
						filePath = (System.IO.Path.GetDirectoryName(path))
							+ "\\" + (System.IO.Path.GetFileNameWithoutExtension(path)) + "_" + d.ToString()
							+ (System.IO.Path.GetExtension(path));
					}

					//テンプレートファイルをコピー
					System.IO.File.Copy(templateFilePath, filePath, true);

					// The template is copied over the target path first, so each output file
					// starts as a fresh copy of it.
					saveFilePaths.Add(filePath);

					//コピーした方のファイルを開く
					object applicationWorkbook = null;

					try
					{
						object workbooks = application.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, application, null);
						applicationWorkbook = workbooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, workbooks, new object[] { filePath });
						//描き込みが終わるまで画面更新を止める
						application.GetType().GetProperty("ScreenUpdating").SetValue(application, false, null);

						//Sheet1だけ先に書き込んでおく
						object sheet1 = applicationWorkbook.GetType().InvokeMember("Sheets", System.Reflection.BindingFlags.GetProperty, null, applicationWorkbook, new object[] { 1 });
						try
						{
							writeBuffer(new List<string[]> { CompanyInfo.getCSVHeaderLineStringAsArray() }, sheet1, writerIndex);

							//書き込むデータを触って
							var writingBuffer = new List<string[]>();
							int nextIndex = firstWriteRow;

							//CSVの時と同じ行数書き込む
							for (int i = 0; i < divThreshold; i++)
							{
								//キャンセルを受け付けたらやめる
								if (prgDlg.isCancelButtonClicked)
									return;

								if(infos.Count >0) prgDlg.progress(100 * (curIdx) / infos.Count);

								//残りのデータがなくなったらやめる
								if (curIdx >= infos.Count)
								{
									break;
								}

								var comp = infos[curIdx];
								// The buffer is flushed whenever i % 100 is 0, so the first flush
								// writes one row at firstWriteRow and later flushes write 100 rows
								// each. For example, 250 rows are written as 1, 100, 100 and a
								// final 49.
								writingBuffer.Add(comp.rowStrings().ToArray());
								
								//100件追加するごとに書き込み
								if (i % 100 == 0)
								{
									//書き込んで
									writeBuffer(writingBuffer, sheet1, nextIndex);
									nextIndex += writingBuffer.Count;

									//初期化する
									writingBuffer.Clear();
								}

								curIdx++;
							}
							//最後の端数も書き込んでおく
							writeBuffer(writingBuffer, sheet1, nextIndex);
						}
						finally
						{
							if (sheet1 != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet1);
							if (workbooks != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
						}
					}
					finally
					{
						//エクセル保存はタイミングとか大変なので、この方法だとするならBookは個別に解放する
						if (applicationWorkbook != null)
						{
							// 上書き保存
							applicationWorkbook.GetType().InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod, null, applicationWorkbook, null);
							//ブックを閉じる
							applicationWorkbook.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, applicationWorkbook, null);
							System.Runtime.InteropServices.Marshal.ReleaseComObject(applicationWorkbook);
						}
					}
				}
			}
			finally
			{
				if (application != null)
				{
					// Excelアプリケーションを終了します
					application.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, application, null);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(application);
				}

				//不安なので後始末する
				GC.Collect();
			}
		}

		//エクセル書き込みファイルに書き込むデータをバッファを組んで書き込む(`・ω・´)ｼｬｺｰﾝ
		private void writeBuffer(List<string[]> buf, object sheet, int startRow)
		{
			// An empty buffer writes nothing. Otherwise the rows are copied into a 2-D array as
			// wide as the first row, then written with one Value assignment to the block that
			// Resize spans from column 1 of startRow.
			if (buf.Count == 0) return;

			//まず配列をセルの形に持っていく
			string[,] writeData = new string[buf.Count, buf[0].Length];
			for (int i = 0; i < buf.Count; i++)
			{
				for (int j = 0; j < buf[i].Length; j++)
				{
					writeData[i, j] = buf[i][j];
				}
			}
			//次にセルの範囲を決める
			object ws = null;
			try
			{
				//Resizeは指定したRangeを基準にセルの範囲を広げて返すメソッド
				ws = sheet.GetType().InvokeMember("Cells", System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { startRow, 1 });
				ws = ws.GetType().InvokeMember("Resize", System.Reflection.BindingFlags.GetProperty, null, ws, new object[] { buf.Count, buf[0].Length });
				//最後に書き込んでおく
				ws = ws.GetType().InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, ws, new object[] { Type.Missing, writeData });
			}
			finally
			{
				if (ws != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
			}
		}

		//保存先パスはappDefines.companyInfosSaveFolderに決定されている
		private void saveData_CompanyInfos(string path)
		{
			using (var fs = System.IO.File.Open(path, System.IO.FileMode.Create))
			{
				m_saveDataSerializer_CompanyInfos.WriteObject(fs, m_saveData_CompanyInfos);
			}
		}

		//読み込みに失敗したら例外を吐く
		private void loadData_CompanyInfos(string path)
		{
			// A missing file or any read or deserialization error comes out as an exception, which
			// loadCompanyInfosData uses to fall back to older files. withMakeUniform is off only
			// during the read.
			if (!System.IO.File.Exists(path)) throw new System.IO.FileNotFoundException();

			try
			{
				CompanyInfo.withMakeUniform = false;
				using (var fs = System.IO.File.Open(path, System.IO.FileMode.Open))
				{
					m_saveData_CompanyInfos = (Data.SaveData_CompanyInfos)m_saveDataSerializer_CompanyInfos.ReadObject(fs);
				}
			}
			finally
			{
				CompanyInfo.withMakeUniform = true;
			}
		}
		#endregion

		#region エージェントモニタでログを出力する

		/// <summary>
		/// Supplied by the constructor; outputAgentMonitorLog passes text straight to it.
		/// </summary>
		private CommonTypes.IAgentMonitor m_agentMonitor;
		public void outputAgentMonitorLog(string text)
		{
			m_agentMonitor.outputLog(text);
		}
		#endregion

		//ファイル情報をファイルの最終更新時刻の新しい順に並び替えるように
		private int compareFileLastWriteTime(System.IO.FileInfo fi1, System.IO.FileInfo fi2)
		{
			// Returns -1 when the first file is newer, so sorting places the latest file at index
			// 0.
			if(fi1.LastWriteTime > fi2.LastWriteTime)
			{
				return -1;
			}
			else if (fi1.LastWriteTime < fi2.LastWriteTime)
			{
				return 1;
			}
			else return 0;
		}

		//取得出来る会社件数全体
		public int remainGettableNum(SourceWebSite site)
		{
			// Returns 0 at once when the license count is 0. Otherwise the result is the smallest
			// of the license count, the settings limit for the site and, on trial, the trial
			// allowance for the site. For example, 500, 300 and 120 give 120, and a settings limit
			// of 0 gives 0.
			int remain = activationValues.remainGettableNum;

			//制限なしならそのまま返す
			if (remain == 0) return remain;

			//publicなサイトについて、企業取得件数の全体的な制限を見て素の残り取得可能件数に反映させる
			int maximum = applicationSettings.getSettingLimitNum(site);
			if (maximum < remain) remain = maximum;

			//制限件数を下回っていなければ取得不可
			//制限なしならそのまま返す
			if (remain == 0) return remain;

			//体験版の推奨範囲内で取得出来る件数も反映させる
			if (DataAPI.instance.activationValues.isTrial)
			{
				var remainAreaSalesNum = DataAPI.instance.activationValues.remainAllowedGetNumOnTrial(site);
				if (remainAreaSalesNum < remain)
				{
					remain = remainAreaSalesNum;
				}
			}
			return remain;
		}

		public bool isLimitGetNum(SourceWebSite site)
		{
			// True exactly when remainGettableNum gives 0, which includes a license count of 0.
			return remainGettableNum(site) == 0;
		}
	}
}
