/*
 * Registers the nested Factory type of each of six culture classes with the Zenject container, so
 * other objects can inject a factory and create cultures with their dependencies resolved.
 */
using Zenject;

public class CultureFactoriesInstaller : Installer<CultureFactoriesInstaller>
{
    public override void InstallBindings()
    {
        Container.BindFactory<CarrotCulture, CarrotCulture.Factory>();
        Container.BindFactory<TomatoCulture, TomatoCulture.Factory>();
        Container.BindFactory<CornCulture, CornCulture.Factory>();
        Container.BindFactory<PepperCulture, PepperCulture.Factory>();
        Container.BindFactory<GarnetCulture, GarnetCulture.Factory>();
        Container.BindFactory<PotatoCulture, PotatoCulture.Factory>();
    }
}
