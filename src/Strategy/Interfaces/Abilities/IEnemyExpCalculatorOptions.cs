namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    //Интерфейс для параметров для подсчетов экспа за игровые уровни
    public interface IEnemyExpCalculatorOptions
    {
        //Средний опыт врага
        int AverageEnemyExp { get; }

        //Средний опыт за задачу
        int AverageTaskExp { get; }
    }
}
