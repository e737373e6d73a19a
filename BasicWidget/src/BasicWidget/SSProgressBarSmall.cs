using System.Drawing;

namespace BasicWidget
{
	/// <summary>
	/// 小さいプログレスバー（残りリクエスト数など）
	///</summary>
	public class SSProgressBarSmall : SSProgressBarBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SSProgressBarSmall()
		{
			imgOn = Properties.Resources.progress_small_100;
			imgOff = Properties.Resources.progress_small_0;
			// Default size. Both images stretch to any size set later.
			Size = new Size(188, 12);
		}
	}
}
