using UnityEngine;

/// <summary>
/// One catalogue item of DataProvider. An item with isVideoLocked set stays locked until a rewarded
/// video unlocks it, which SaveData records in PlayerPrefs under "name_imageName".
/// </summary>
public class BaseItem
{
	public string name;
	public string path;
	public string imageName;
	public bool isActive;
	public bool isPurchased;
	public float price;
	public bool isVideoLocked;

	public BaseItem(string name, string path, string imageName, bool isActive, bool isPurchased, float price, bool isVideoLocked)
	{
		this.name = name;
		this.path = path;
		this.imageName = imageName;
		this.isActive = isActive;
		this.isPurchased = isPurchased;
		this.price = price;
		this.isVideoLocked = isVideoLocked;
	}

	/// <summary>
	/// True while the item is locked: it is video-locked and its key is not yet "True".
	/// </summary>
	public bool ValidateItem()
	{
		return isVideoLocked && PlayerPrefs.GetString(name + "_" + imageName) != "True";
	}

	public void SaveData()
	{
		DataProvider.SaveDataToPrefs(name, imageName);
	}
}
