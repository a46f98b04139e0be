// Stand-in for the ads SDK's settings: neutral placeholders that name no real product.
public static class Adpack
{
    public const string PACKAGE_NAME = "com.example.recruitgame";
    public const string MORE_APPS_URL = "https://example.com/more-games";
}
