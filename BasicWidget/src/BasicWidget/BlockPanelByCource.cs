using System;
using Activation;

namespace BasicWidget
{
	/// <summary>
	/// 購入コースが足りないときに機能を覆うパネル.
	/// ActivationValuesBase.instanceのコースがthresholdStateより下なら、updateVisibleで表示される.
	///</summary>
	public class BlockPanelByCource : BlockPanel
	{
		/// <summary>
		/// この機能を使えるコースの下限. これより下（列挙値が小さい）のコースでは覆う.
		/// </summary>
		public ActivationState thresholdState { get; set; }

		/// <summary>
		/// 制限を始める日時. これより前は、コースにかかわらず覆わない.
		/// </summary>
		public DateTime limitDate { get; set; }

		/// <summary>
		/// 現在のコースで覆うべきか
		/// </summary>
		private bool isBlocking
		{
			get
			{
				if (DateTime.Now < limitDate) { return false; }
				// アクティベーション情報がまだ無いときは未設定（none）として扱う.
				ActivationValuesBase values = ActivationValuesBase.instance;
				ActivationState state = values != null ? values.activateState : ActivationState.none;
				// コースの上下は列挙値の順序（none < basic < standard < premium < super ...）で比べる.
				return state < thresholdState;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlockPanelByCource()
		{
			limitDate = DateTime.MinValue;
		}

		/// <summary>
		/// 現在のコースに合わせて表示・非表示を切り替える. ページを表示するたびに呼ぶ.
		/// </summary>
		public void updateVisible()
		{
			Visible = isBlocking;
		}
	}
}
