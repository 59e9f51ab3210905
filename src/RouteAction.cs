/// <summary>
/// A serializable class with no fields or methods.
/// </summary>
[System.Serializable]
public class RouteAction {
}
