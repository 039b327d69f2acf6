/*
 * xUnit tests that fix the expected results of GearClass.Calc, setRPM and the GearSerializer round
 * trip. MakeCar builds a small car that the table tests run Calc on. WriteTwo writes two MakeInfo
 * settings over a pre-filled temp file. The serializer tests read that file back, then corrupt it
 * and delete it to check that each bad case returns null.
 */
using System.Collections;
using System.IO;
using Xunit;

namespace Gear.Tests
{
	public class GearTests{
		//3速、減速比4.0、195/55R15、1000rpmと4000rpmの入力
		private static GearClass MakeCar(double[] gear, double[] slowdownGear){
			GearClass gc = new GearClass();
			gc.Gear = gear;
			gc.SlowdownGear = slowdownGear;
			gc.TireWidth = 195;
			gc.TireFlatRate = 55;
			gc.TireInch = 15;
			// RPM is assigned directly, without setRPM, so column 0 is 1000 rpm and column 1 is
			// 4000 rpm.
			gc.RPM = new int[]{1000, 4000};
			return gc;
		}
		//速度の表：減速比は掛け合わされる
		[Fact]
		public void Calc_SpeedTable(){
			GearClass gc = MakeCar(new double[]{3.5, 2.0, 1.0}, new double[]{4.0});
			Assert.True(gc.Calc());
			Assert.Equal(new string[]{"1速", "2速", "3速"}, gc.GearName);
			// At 4000 rpm in top gear (1.0 × 4.0) the wheel turns 1000 times a minute. 595.5 mm is
			// 2×195×0.55 + 15×25.4. Multiplying by 3.14, dividing by 1,000,000 for km and
			// multiplying by 60 per hour gives about 112.19 km/h.
			Assert.Equal(4000 / 4.0 * 595.5 * 3.14 / 1000000 * 60, gc.Speed[2, 1], 6);
			Assert.Equal(112.19, gc.Speed[2, 1], 2);

			GearClass split = MakeCar(new double[]{3.5, 2.0, 1.0}, new double[]{2.0, 2.0});
			split.Calc();
			// Comparing whole arrays checks every cell, so 2.0 and 2.0 must act exactly like a
			// single 4.0.
			Assert.Equal(gc.Speed, split.Speed);
		}
		//シフトダウンの表：ギアが一つならペアは無い
		[Fact]
		public void Calc_ShiftdownTable(){
			GearClass gc = MakeCar(new double[]{3.5, 2.0, 1.0}, new double[]{4.0});
			gc.Calc();
			Assert.Equal(new string[]{"2速-1速", "3速-2速"}, gc.ShiftdownName);
			// In the pair 2速-1速 at 4000 rpm, 4000 × 3.5 / 2.0 = 7000.
			Assert.Equal(7000, gc.ShiftdownRPM[0, 1], 6);

			GearClass one = MakeCar(new double[]{1.0}, new double[]{4.0});
			// With a single gear there are zero pairs, yet Calc still reports success.
			Assert.True(one.Calc());
			Assert.Empty(one.ShiftdownName);
			Assert.Empty(one.ShiftdownRPM);
		}
		//エンジン回転数の段階
		[Fact]
		public void SetRPM_Steps(){
			GearClass gc = new GearClass();
			Assert.True(gc.setRPM(1000, 7000));
			Assert.Equal(new int[]{1000, 2000, 3000, 4000, 5000, 6000, 7000}, gc.RPM);

			Assert.True(gc.setRPM(500, 7200));
			// 500, 1000, …, 7000 is 14 values, and the maximum 7200 is added as the 15th.
			Assert.Equal(15, gc.RPM.Length);
			Assert.Equal(500, gc.RPM[0]);
			Assert.Equal(7000, gc.RPM[13]);
			Assert.Equal(7200, gc.RPM[14]);

			// A minimum above the maximum is refused with false.
			Assert.False(gc.setRPM(1000, 900));
		}
		//設定を一つ作る
		private static GearConfigInfo MakeInfo(string comment){
			GearConfigInfo info = new GearConfigInfo();
			info.g_Gear = new string[]{"3.5", "2.0", "1.0"};
			info.g_SlowdownGear = new string[]{"4.0"};
			info.g_TireWidth = "195";
			info.g_TireFlatRate = "55";
			info.g_TireInch = "15";
			info.g_MaxSpeed = "180";
			info.g_MaxRPM = "7000";
			info.g_Keisiki = "K-01";
			info.g_Comment = comment;
			return info;
		}
		//二つの設定を書いて、古いファイルを置き換える
		private static string WriteTwo(){
			string path = Path.GetTempFileName();
			// The 10000 'x' characters would remain at the end if the write did not truncate the
			// old content.
			File.WriteAllText(path, new string('x', 10000));
			ArrayList list = new ArrayList();
			list.Add(MakeInfo("一台目"));
			list.Add(MakeInfo("二台目"));
			new GearSerializer(path).WriteConfigInfo(list);
			return path;
		}
		//設定の保存
		[Fact]
		public void WriteConfigInfo_ReplacesFile(){
			string path = WriteTwo();
			string xml = File.ReadAllText(path);
			File.Delete(path);
			Assert.StartsWith("<?xml", xml);
			Assert.DoesNotContain("xxx", xml);
			Assert.Contains("二台目", xml);
		}
		//設定の読み込み：無いファイルと壊れたファイルはnull
		[Fact]
		public void ReadConfigInfo_RoundTripAndBadFiles(){
			string path = WriteTwo();
			GearConfigInfo[] read = new GearSerializer(path).ReadConfigInfo();
			Assert.Equal(2, read.Length);
			Assert.Equal(new string[]{"3.5", "2.0", "1.0"}, read[0].g_Gear);
			Assert.Equal(new string[]{"4.0"}, read[1].g_SlowdownGear);
			Assert.Equal("195", read[0].g_TireWidth);
			Assert.Equal("55", read[0].g_TireFlatRate);
			Assert.Equal("15", read[0].g_TireInch);
			Assert.Equal("180", read[0].g_MaxSpeed);
			Assert.Equal("7000", read[0].g_MaxRPM);
			Assert.Equal("K-01", read[0].g_Keisiki);
			Assert.Equal("一台目", read[0].g_Comment);
			Assert.Equal("二台目", read[1].g_Comment);

			File.WriteAllText(path, "not xml");
			// Unparseable content and a missing file both give null instead of an exception.
			Assert.Null(new GearSerializer(path).ReadConfigInfo());
			File.Delete(path);
			Assert.Null(new GearSerializer(path).ReadConfigInfo());
		}
	}
}
