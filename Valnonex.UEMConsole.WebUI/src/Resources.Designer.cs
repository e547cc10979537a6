#pragma warning disable 1591

internal abstract class Resources
{
	protected Resources()
	{
	}
}
