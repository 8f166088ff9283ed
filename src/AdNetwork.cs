/// <summary>
/// Ad network identifiers, with EMPTY at zero meaning no network.
/// </summary>
public enum AdNetwork
{
    EMPTY = 0,
    ADMOBINTERSTITIAL = 1,
    SABLOINTERSTITIAL = 2,
    ADMOBREWARDEDVIDEO = 3,
    UNITYADS = 4,
}
