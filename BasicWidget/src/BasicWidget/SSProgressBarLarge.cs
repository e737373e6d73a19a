using System.Drawing;

namespace BasicWidget
{
	/// <summary>
	/// 大きいプログレスバー（取得の進捗など）
	///</summary>
	public class SSProgressBarLarge : SSProgressBarBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SSProgressBarLarge()
		{
			imgOn = Properties.Resources.progress_large_100;
			imgOff = Properties.Resources.progress_large_0;
			// Default size. Both images stretch to any size set later.
			Size = new Size(361, 23);
		}
	}
}
