/// <summary>
/// Level number and car counts kept in static fields, so they outlive any one script; the tests
/// reset them to zero.
/// </summary>
public class StaticClass
{
    public static int levelIndex;
    public static int targetcars;
    public static int carsdestroyed;
}
