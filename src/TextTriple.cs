/// <summary>
/// Holds three public strings, set together by the three-argument constructor or left null by the
/// empty one, each also readable through a getter.
/// </summary>
public sealed class TextTriple
{
	public TextTriple()
	{
	}

	public TextTriple(string first, string second, string third)
	{
		this.First = first;
		this.Second = second;
		this.Third = third;
	}

	public string GetFirst()
	{
		return this.First;
	}

	public string GetSecond()
	{
		return this.Second;
	}

	public string GetThird()
	{
		return this.Third;
	}

	public string First;

	public string Second;

	public string Third;
}
