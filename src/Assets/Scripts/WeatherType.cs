/// <summary>
/// Two weather kinds; a field left unset holds the first, value 0.
/// </summary>
public enum WeatherType {
    普通,
    下雨,
}
