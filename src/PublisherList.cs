/// <summary>
/// The publisher a build is made for, set on BuildManager in the inspector.
/// </summary>
public enum PublisherList
{
	NAZARA
}
