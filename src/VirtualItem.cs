/// <summary>
/// One item of the store inventory and how many of it the player holds. Kept in PlayerData.
/// </summary>
[System.Serializable]
public class VirtualItem
{
	public string itemId;
	public int balance;

	public VirtualItem (string itemId, int balance)
	{
		this.itemId = itemId;
		this.balance = balance;
	}
}
