using System;

namespace Gear {
	public class GearClass {
		//固定値
		private const double Pi = 3.14;			//円周率
		private const double MmPerInch = 25.4;	//inchからmmに変換する数値
	
		//入力値
		private double[] m_Gear;				//変速機のギア比
		private double[] m_SlowdownGear;		//減速比
	
		//演算値
		private double[] m_TotalGear;			//総減速比
		private string[] m_GearName;			//ギアの名前
		private string[] m_ShiftdownName;		//シフトダウン時のギアの名前

		//タイヤの定義
		private int m_TireWidth;				//タイヤの幅
		private double m_TireFlatRate;			//タイヤの扁平率
		private int m_TireInch;					//ホイールのインチ数
	
		//演算値
		private double m_Diameter;				//タイヤの直径
		private double m_Circumference;			//タイヤの円周
		private double[,] m_Speed;				//速度
		private double[,] m_ShiftdownRPM;		//シフトダウン時のエンジン回転数
		private int[] m_RPM;					//エンジンの回転数
									
		public GearClass(){
		}
		//----------プロパティ---------------

		//ギアの名前
		public string[] GearName{
			get{
				return m_GearName;
			}
		}
		//シフトダウンの名前
		public string[] ShiftdownName{
			get{
				return m_ShiftdownName;
			}
		}
		
		//ギア比をセットし、ギアの名前を作成する
		public double[] Gear{
			get{
				return m_Gear;
			}
			set{
				m_Gear = value;
				CreateGearName();
				CreateShiftdownName();
			}
		}
		//減速ギアをセットする
		public double[] SlowdownGear{
			get{
				return m_SlowdownGear;
			}
			set{
				m_SlowdownGear = value;
			}
		}
		//タイヤの幅
		public int TireWidth{
			get{
				return m_TireWidth;
			}
			set{
				m_TireWidth = value;
			}
		}
		//タイヤの扁平率
		public double TireFlatRate{
			get{
				// Stored as a fraction; set and read as a percentage (55 ↔ 0.55).
				return m_TireFlatRate * 100;
			}
			set{
				m_TireFlatRate = value / 100;
			}
		}
		//ホイールのインチ数
		public int TireInch{
			get{
				return m_TireInch;
			}
			set{
				m_TireInch = value;
			}
		}
		//Speedの値を取得する
		public double[,] Speed{
			get{
				return m_Speed;
			}
		}
		//シフトダウン時にエンジンの回転数
		public double[,] ShiftdownRPM{
			get{
				return m_ShiftdownRPM;
			}
		}
		//エンジンの回転数
		public int[] RPM{
			get{
				return m_RPM;
			}
			set{
				m_RPM = value;
			}
		}
		//回転数の計測する回転数を決める時に使用する
		public bool setRPM(int baseRPM, int maxRPM){
			bool rt = false;
			try{
								
				// One step of baseRPM each up to maxRPM; a maxRPM under baseRPM gives count 0, and
				// the index below throws and leaves an empty array.
				int count = maxRPM / baseRPM;

				m_RPM = new int[count];

				for(int ii = 0; ii < count; ii++){
					m_RPM[ii] = baseRPM * (ii + 1);
				}
				
				// When the last step falls short of maxRPM, the array is rebuilt one longer so
				// maxRPM itself is always the final entry.
				if(m_RPM[count - 1] < maxRPM){
					m_RPM = new int[count + 1];

					for(int ii = 0; ii < count; ii++){
						m_RPM[ii] = baseRPM * (ii + 1);
					}
					
					m_RPM[count] = maxRPM;
				}
				rt = true;

			}catch(Exception){
			}
			return rt;
		}
		//----------メソッド-----------------
		//タイヤの直径を計算する
		private bool CalcDiameter(){
			bool rt = false;
			try{
				// Sidewall height appears twice, above and below the rim: 195 mm at 55 % gives
				// 195*0.55*2 + 15*25.4 = 595.5 mm.
				m_Diameter = m_TireWidth * m_TireFlatRate * 2 + m_TireInch * MmPerInch;
				rt = true;
			}catch(Exception){
			}
			return rt;
		}
		//タイヤの円周を計算する
		private bool CalcCircumference(){
			bool rt = false;
			try{
				// Dividing by 1,000,000 turns mm into km, so the speed formula yields km/h.
				m_Circumference = m_Diameter * Pi / 1000000;
				rt = true;
			}catch(Exception){
			}
			return rt;
		}
		//総減速比を計算する
		private bool CalcTotalGear(){
			bool rt = false;
			try{
				double sd = 1;
				
				for(int ii = 0; ii < m_SlowdownGear.Length; ii++){
					sd *= m_SlowdownGear[ii];
				}
				m_TotalGear = new double[m_Gear.Length];
				
				for(int ii = 0; ii < m_Gear.Length; ii++){
					m_TotalGear[ii] = m_Gear[ii] * sd;
				}
				rt = true;
				
			}catch(Exception){
			}
			return rt;
		}
		
		//速度の計算
		private bool CalcSpeed(){
			bool rt = false;
			try{
				m_Speed = new double[m_TotalGear.Length,m_RPM.Length];
	
				for(int ii = 0; ii < m_TotalGear.Length; ii++){
					for(int jj = 0; jj < m_RPM.Length; jj++){
						// rpm / total ratio gives wheel rev/min; times km per rev times 60 gives
						// km/h.
						m_Speed[ii,jj] = m_RPM[jj] / m_TotalGear[ii] * m_Circumference * 60;
					}
				}
				rt = true;
			}catch(Exception){
			}
			return rt;
		}
		//シフトダウン時のエンジン回転数を計算する
		private bool CalcShiftdownRPM(){
			bool rt = false;
			try{
				m_ShiftdownRPM = new double[m_Gear.Length - 1 , m_RPM.Length];
				
				for(int ii = 0; ii < m_Gear.Length - 1; ii++){
					for(int jj = 0 ;jj < m_RPM.Length; jj++){
						// Engine speed after dropping from gear ii+2 to ii+1 at the same road
						// speed: rpm times the lower gear's ratio over the higher one's.
						m_ShiftdownRPM[ii, jj] = m_RPM[jj] * (m_Gear[ii] / m_Gear[ii + 1]);
					}
				}
				
				rt = true;
				
			}catch(Exception){
			}
			return rt;
		}
		//様々な値を計算する
		public bool Calc(){
			bool rt = false;
			try{
				// Order matters: each step reads the previous step's result, and Gear,
				// SlowdownGear, tire values and RPM must be set first.
				// Returns false as soon as a step fails; the later steps are not run.
				rt = CalcDiameter()			//---直径
					&& CalcCircumference()	//---円周
					&& CalcTotalGear()		//---総減速比
					&& CalcSpeed()			//---速度
					&& CalcShiftdownRPM();	//---シフトダウン時のエンジン回転数
			}catch(Exception){
			}
			return rt;
		}

		//ギアの名前をつける
		private bool CreateGearName(){
			bool rt = false;
			try{
				m_GearName = new string[m_Gear.Length];
				for(int ii = 0; ii < m_Gear.Length; ii++){
					m_GearName[ii] = string.Format("{0}速" ,(ii + 1));
				}
			}catch(Exception){
			}
			return rt;
		}
		//シフトダウン時のギアの名前をつける
		private bool CreateShiftdownName(){
			bool rt = false;
			try{
				// With one gear there is no downshift pair, so this array is empty.
				m_ShiftdownName = new string[m_Gear.Length - 1];
				for(int ii = 0; ii < m_Gear.Length - 1; ii++){
					m_ShiftdownName[ii] = string.Format("{0}速-{1}速" , ii + 2, ii + 1);
				}
			}catch(Exception){
			}
			return rt;
		}
	}
}
