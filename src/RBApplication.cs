/// <summary>
/// Form object for application properties
/// </summary>
public class RBApplication
{
}
