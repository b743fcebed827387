/*
 * Registers itself with BedService on injection; its state stays null until Plant assigns a
 * PlantedBedState.
 */
using UnityEngine;
using Zenject;

public class Bed : MonoBehaviour
{
    public IBedState CurrentState { get; private set; }

    [Inject]
    private void Init(BedService bedService)
    {
        bedService.AddBed(this);
    }

    public void Plant()
    {
        CurrentState = new PlantedBedState();
    }
}
