namespace Gear
{
	/// <summary>
	/// Every value is kept as text as typed, so it round-trips through XML without conversion.
	/// </summary>
	public class GearConfigInfo{
		//変速機のギア比
		public string[] g_Gear;
		//減速比
		public string[] g_SlowdownGear;
		//タイヤの幅
		public string g_TireWidth;
		//タイヤの扁平率
		public string g_TireFlatRate;
		//ホイール径
		public string g_TireInch;
		//最大速度
		public string g_MaxSpeed;
		//最大エンジン回転数
		public string g_MaxRPM;
		//計算式
		public string g_Keisiki;
		//コメント
		public string g_Comment;
	}
}
