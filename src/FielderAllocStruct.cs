/// <summary>
/// Holds one integer array passed in by reference; ToString prints the array's type name, not its
/// elements.
/// </summary>
public struct FielderAllocStruct {

	public int[] fielderData;

	public FielderAllocStruct(int[] fielderData) {
		this.fielderData = fielderData;
	}

	public override string ToString() {
		return string.Format ("[FielderAllocStruct: fielderData={0}]", fielderData);
	}
}
