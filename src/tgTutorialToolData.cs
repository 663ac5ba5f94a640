namespace TutorialTool
{
	/// <summary>
	/// １フレーム分の入力データです。
	/// </summary>
	public struct tgTutorialToolData
	{
		public int Trigger;	// トリガーのキー（グリッドの列 n をビット n-1 に、A = 1 ～ Touch = 13）
		public int Press;	// プレスのキー
		public int Release;	// リリースのキー
		public int Xpos;	// タッチＸ座標
		public int Ypos;	// タッチＹ座標
		public bool Mic;
		public bool Pause;
		public int Event;	// 空の項目は 0
		public int Script;	// 空の項目は 0
		public int Cnt;
	}
}
