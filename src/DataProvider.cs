/*
 * Builds a fresh lookup table of three BaseItem entries for one decoration category per call. Each
 * getter first records its first two items in PlayerPrefs through SaveDataToPrefs, then fills a
 * new dictionary keyed by item name. A new dictionary is built every call, so a caller can change
 * its copy without touching another caller's.
 */
using UnityEngine;
using System.Collections.Generic;
public static class DataProvider  {
	//saving data by name and imageName as a prefs key
	public static void SaveDataToPrefs(string name,string imageName)
	{	
		PlayerPrefs.SetString (name+"_"+imageName,"True");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The prefs writes repeat on every call, so grass1 and grass2 end up marked no matter what was
	/// stored before. grass3 is never written.
	/// </summary>
	public static Dictionary<string, BaseItem> GetGrassDictionary()
	{
		SaveDataToPrefs ("grass1","grass1");
		SaveDataToPrefs ("grass2","grass2");
		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("grass1", new BaseItem("grass1", "grass1" ,"grass1",true,false,0f,false));
		pool.Add("grass2", new BaseItem("grass2", "grass2", "grass2",true,false,0f,false));
		// This is the only entry whose final argument is true, and it is also the entry left out
		// of the prefs writes above.
		pool.Add("grass3", new BaseItem("grass3", "grass3", "grass3",true,false,0f,true));

		return pool;
	}

	/// <summary>
	/// This getter follows the same pattern as the grass getter: bushes1 and bushes2 are saved, and
	/// bushes3 gets the true final argument.
	/// </summary>
	public static Dictionary<string, BaseItem> GetBushesDictionary()
	{
		SaveDataToPrefs ("bushes1","bushes1");
		SaveDataToPrefs ("bushes2","bushes2");

		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("bushes1", new BaseItem("bushes1", "bushes1", "bushes1",true,false,0f,false));
		pool.Add("bushes2", new BaseItem("bushes2", "bushes2", "bushes2",true,false,0f,false));
		pool.Add("bushes3", new BaseItem("bushes3", "bushes3", "bushes3",true,false,0f,true));
		
		return pool;
	}

	/// <summary>
	/// The flower getter follows the same pattern, saving flower1 and flower2 only.
	/// </summary>
	public static Dictionary<string, BaseItem> GetFlowerDictionary()
	{
		SaveDataToPrefs ("flower1","flower1");
		SaveDataToPrefs ("flower2","flower2");

		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("flower1", new BaseItem("flower1", "flower1", "flower1",true,false,0f,false));
		pool.Add("flower2", new BaseItem("flower2", "flower2", "flower2",true,false,0f,false));
		pool.Add("flower3", new BaseItem("flower3", "flower3", "flower3",true,false,0f,true));
		
		return pool;
		}

	/// <summary>
	/// The fence getter follows the same pattern, saving fence1 and fence2 only.
	/// </summary>
	public static Dictionary<string, BaseItem> GetFenceDictionary()
	{
		SaveDataToPrefs ("fence1","fence1");
		SaveDataToPrefs ("fence2","fence2");

		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("fence1", new BaseItem("fence1", "fence1", "fence1",true,false,0f,false));
		pool.Add("fence2", new BaseItem("fence2", "fence2", "fence2",true,false,0f,false));
		pool.Add("fence3", new BaseItem("fence3", "fence3", "fence3",true,false,0f,true));
		
		return pool;
	}

	/// <summary>
	/// The pathway getter follows the same pattern, saving pathway1 and pathway2 only.
	/// </summary>
	public static Dictionary<string, BaseItem> GetPathwayDictionary()
	{
		SaveDataToPrefs ("pathway1","pathway1");
		SaveDataToPrefs ("pathway2","pathway2");


		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("pathway1", new BaseItem("pathway1", "pathway1", "pathway1",true,false,0f,false));
		pool.Add("pathway2", new BaseItem("pathway2", "pathway2", "pathway2",true,false,0f,false));
		pool.Add("pathway3", new BaseItem("pathway3", "pathway3", "pathway3",true,false,0f,true));
		
		return pool;
	}

	/// <summary>
	/// The table getter follows the same pattern. Dictionary.Add would throw if two keys here were
	/// the same.
	/// </summary>
	public static Dictionary<string, BaseItem> GetTableDictionary()
	{
		SaveDataToPrefs ("table1","table1");
		SaveDataToPrefs ("table2","table2");

		Dictionary<string, BaseItem> pool = new Dictionary<string, BaseItem>();
		// name,path,imageName
		pool.Add("table1", new BaseItem("table1", "table1", "table1",true,false,0f,false));
		pool.Add("table2", new BaseItem("table2", "table2", "table2",true,false,0f,false));
		pool.Add("table3", new BaseItem("table3", "table3", "table3",true,false,0f,true));
		
		return pool;
	}
}
