// Stand-in for the Game Center plug-in's binding: nobody is signed in here, so the alias is empty.
public static class GameCenterBinding
{
	public static string playerAlias()
	{
		return "";
	}
}
