/*
 * Builds one car's settings as text strings and parses those strings into a GearClass. It then
 * prints speed and shift-down tables over engine speeds set from 500 to 7000 rpm. Finally it saves
 * the same strings through GearSerializer and prints what reads back from the file. The one info
 * object feeds both the calculation and the saved file.
 */
using System;
using System.Collections;
using System.Globalization;
using Gear;

namespace GearExample
{
	//ライブラリの使用例：速度とシフトダウンの表を出し、設定を保存して読み戻す
	public class Program{
		//引数：保存するファイル名（無ければgear.xml）
		public static void Main(string[] args){
			string fileName = args.Length > 0 ? args[0] : "gear.xml";
			//保存する文字列は小数点に「.」を使う
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			//入力したままの文字列で設定を作る
			GearConfigInfo info = new GearConfigInfo();
			info.g_Gear = new string[]{"3.587", "2.022", "1.384", "1.000", "0.861"};
			info.g_SlowdownGear = new string[]{"4.300"};
			info.g_TireWidth = "195";
			info.g_TireFlatRate = "55";
			info.g_TireInch = "15";
			info.g_MaxRPM = "7000";
			info.g_Comment = "例の車";

			GearClass gc = new GearClass();
			// A string that is not in invariant number format throws FormatException here, before
			// anything is written.
			gc.Gear = Array.ConvertAll(info.g_Gear, double.Parse);
			gc.SlowdownGear = Array.ConvertAll(info.g_SlowdownGear, double.Parse);
			gc.TireWidth = int.Parse(info.g_TireWidth);
			gc.TireFlatRate = double.Parse(info.g_TireFlatRate);
			gc.TireInch = int.Parse(info.g_TireInch);
			// RPM is set before Calc because the tables have one column per entry of RPM.
			gc.setRPM(500, 7000);
			gc.Calc();

			Console.WriteLine("Speed (km/h)");
			PrintTable(gc.GearName, gc.RPM, gc.Speed);
			Console.WriteLine("Shift-down RPM");
			PrintTable(gc.ShiftdownName, gc.RPM, gc.ShiftdownRPM);

			ArrayList list = new ArrayList();
			list.Add(info);
			GearSerializer gs = new GearSerializer(fileName);
			gs.WriteConfigInfo(list);

			Console.WriteLine("Read back from " + fileName);
			// The loop reads the file that WriteConfigInfo has just written, so it prints the one
			// saved entry.
			foreach(GearConfigInfo read in gs.ReadConfigInfo()){
				Console.WriteLine("Gear {0}; SlowdownGear {1}; tyre {2}/{3}R{4}; MaxRPM {5}; {6}",
					string.Join(" ", read.g_Gear), string.Join(" ", read.g_SlowdownGear),
					read.g_TireWidth, read.g_TireFlatRate, read.g_TireInch, read.g_MaxRPM, read.g_Comment);
			}
		}
		//行ごとに名前、列ごとに回転数で表を出す
		private static void PrintTable(string[] names, int[] rpm, double[,] values){
			Console.Write("{0,-8}", "rpm");
			foreach(int r in rpm){
				Console.Write("{0,7}", r);
			}
			Console.WriteLine();
			// Values must have at least names.Length rows and rpm.Length columns, or indexing
			// throws.
			for(int ii = 0; ii < names.Length; ii++){
				Console.Write("{0,-8}", names[ii]);
				for(int jj = 0; jj < rpm.Length; jj++){
					// F0 rounds each cell to a whole number, so 112.19 prints as 112.
					Console.Write("{0,7:F0}", values[ii, jj]);
				}
				Console.WriteLine();
			}
		}
	}
}
