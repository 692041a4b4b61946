/// <summary>
/// Holds the outside web addresses the game can open (full version, developer listing, payment,
/// social, blog and music) as static strings that are not readonly, so any code can reassign them;
/// two of the payment entries hold the same value.
/// </summary>
public class Constants
{
    public static string URL_FULLVERSION = "https://play.google.com/store/apps/details?id=com.example.game";
    public static string URL_MAYZUSGAMES = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string URL_OKPAY = "https://www.okpay.com";
    public static string URL_MONEYPOLO = "https://www.okpay.com";
    public static string URL_YOUTUBE="https://www.youtube.com/channel/example-studio";
    public static string URL_FACEBOOK ="https://www.facebook.com/example-studio/timeline/";
    public static string URL_TWITER ="https://twitter.com/example_studio";
    public static string URL_BLOG = "http://studio-blog.example";
    public static string URL_MUSIC = "http://composer.example";
}
