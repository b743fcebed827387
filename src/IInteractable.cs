/*
 * Interaction contract; the default body of Use refuses every tool by returning false.
 */
using Cysharp.Threading.Tasks;

public interface IInteractable
{
    bool IsInteractable { get; }
    bool IsUsable { get; }

    UniTask Interact();

    bool Use(BaseTool tool) => false;
}
