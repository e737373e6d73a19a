/*
 * Asks the activation server which optional features the account may use and writes the answers
 * into the DataAPI activation values. getAvailableOptions posts the stored user name and password
 * under a progress dialog, turns the JSON reply into a dictionary and passes it to parseOption,
 * which sets only the keys that are present.
 */
using System;
using System.Collections.Generic;
using BasicWidget;
using Utility;
using CL = CommonTypes;

namespace Data
{
	/// <summary>
	/// サーバーからDataAPIを書き換える処理をスタックバーに出しながら行う
	/// </summary>
	public class ActivationGetter
	{
		public ActivationGetter(DataAPI dataAPI)
		{
			m_dataAPI = dataAPI;
		}

		//サーバーから取得したデータをDataAPIに渡す
		public void parseOption(Dictionary<string, string> retParams)
		{
			// A key that is absent leaves the current value untouched. A value that does not
			// convert throws, which getAvailableOptions catches and reports as false.
			if (retParams.ContainsKey("RemainGettableNum"))
				DataAPI.instance.activationValues.remainGettableNum = Convert.ToInt32(retParams["RemainGettableNum"]);
			
			//体験版推奨件数制限
			if(retParams.ContainsKey("EnhanceOption") && retParams["EnhanceOption"]== "OK")
				DataAPI.instance.activationValues.withEnhance = true;

			if (retParams.ContainsKey("OptionFax"))
				m_dataAPI.activationValues.availableOptionFax = Convert.ToBoolean(retParams["OptionFax"]);

			if (retParams.ContainsKey("OptionEmail"))
				m_dataAPI.activationValues.availableOptionMail = Convert.ToBoolean(retParams["OptionEmail"]);

			// The site string replaces the whole list of enabled option sites; see
			// setEnableSitesOnCustom for how entries are parsed.
			if (retParams.ContainsKey("OptionSite"))
				DataAPI.setEnableSitesOnCustom(retParams["OptionSite"]);
		}

		//オプション機能のライセンス確認値を取得して反映させる
		public bool getAvailableOptions()
		{
			bool ret = false;
			ProgressDialog.instance.setMessage("オプション機能の確認と準備をしています");
			ProgressDialog.instance.showAsyncNonGuiThread(
				() => {
					ret = false;
					try
					{
						Dictionary<string, string> paramsDic = new Dictionary<string, string> { };
						paramsDic["email"] = m_dataAPI.userName;
						paramsDic["password"] = m_dataAPI.userPass;

						HTMLGetter getter = new HTMLGetterSimple();
						string loadedText = getter.getHTMLWithPost(m_dataAPI.appDefines.activationUrl, "UTF-8", paramsDic);
						if (String.IsNullOrEmpty(loadedText))
						{
							return;
						}
						//読み込んだ文字列から必要な要素を探し出して保存
						var parameters = TextUtl.jsonToDic(loadedText);
						this.parseOption(parameters);
					}
					catch (Exception)
					{
						return;
					}
					ret = true;
					

				}, false, false);

			// ret is true only when the reply was non-empty and parsed without throwing; an empty
			// reply or any exception inside the lambda leaves it false.
			return ret;
		}

		#region メンバー変数

		DataAPI m_dataAPI;
		
		#endregion

	}
}
