/// <summary>
/// Form object for the translation of a resource into one language
/// </summary>
public class RBTranslation
{
}
