/*
 * Saves and loads a GearConfigInfo array as XML at the path given to the constructor, and both
 * methods keep the latest array in m_GearInfo. Writing overwrites the file, and reading returns
 * null when the file is missing or reading throws.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace Gear
{
	public class GearSerializer
	{
		private string m_FileName;
		private GearConfigInfo[] m_GearInfo;
		//作成するファイルのパスを記録してObjectを作成する
		public GearSerializer(string FileName){
			m_FileName = FileName;
		}
		//obj[n]がすでに入れられているObjectを取得して、保存する
		public void WriteConfigInfo(ArrayList cls){
			FileStream fs = null;
			try{
				m_GearInfo = new GearConfigInfo[cls.Count];
				for(int ii = 0; ii < cls.Count; ii++){
					// An item that is not a GearConfigInfo becomes a null entry here rather than
					// throwing.
					m_GearInfo[ii] = cls[ii] as GearConfigInfo;
				}
				XmlSerializer s = new XmlSerializer(typeof(GearConfigInfo[]));
				fs = new FileStream(m_FileName, FileMode.Create);
				s.Serialize(fs, m_GearInfo);
			}finally{
				if(fs != null){
					fs.Close();
				}
			}
	
		}
		//設定されているファイルを読み込んで、arrayに取得する
		public GearConfigInfo[] ReadConfigInfo(){
			FileStream fs = null;
			
			if(!File.Exists(m_FileName)){
				
				return null;
			}
			
			try{
				XmlSerializer s = new XmlSerializer(typeof(GearConfigInfo[]));
				
				fs = new FileStream(m_FileName, FileMode.Open);
				
				m_GearInfo = (GearConfigInfo[])s.Deserialize(fs);
				
			}catch(Exception){
				m_GearInfo = null;
			}finally{
				if(fs != null){
					fs.Close();
				}
			}
			
			return m_GearInfo;
		}
	}
}
