/// <summary>
/// A possibly partially loaded line of dialogue.
/// </summary>
public interface LineInLoading
{
    /// Connects this line's links using the supplied catalogue.
    /// 
    System.Collections.ArrayList ConnectLinks(LineCatalogue catalogue);

    /// Returns true if this is a link line.
    /// 
    bool IsLink();
}
