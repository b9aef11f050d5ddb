/// <summary>
/// Named only by the dialogue interfaces, which nothing implements yet.
/// </summary>
public interface ConsequenceNode {
}
