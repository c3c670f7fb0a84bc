public static class WarningMessages
{
    private static string _objectExistsInCell = "Object exists in Cell";
    private static string _objectIsNotNull = "Child Object is not NULL";
    private static string _scorableMismatch = "IScorable implementation does not match ObjectType";
    private static string _defaultStrategyConfigurationForUnknownType = "In Configurator is installed Default Strategy Pattern Implementation";


    /// <summary>
    /// Object exist in cell.
    /// </summary>
    public static string ObjectExistsInCell
    {
        get { return _objectExistsInCell; }
        
    }

    /// <summary>
    /// Child Object is not NULL.
    /// </summary>
    public static string ObjectIsNotNull
    {
        get { return _objectIsNotNull; }   
    }

    /// <summary>
    /// IScorable implementation does not match ObjectType.
    /// </summary>
    public static string ScorableMismatch
    {
        get { return _scorableMismatch; }    
    }

    /// <summary>
    /// Не определен тип объекта для стратегии IStrategyConfiguration
    /// В конфигураторе установлена дефолтная реализация паттерна Strategy
    /// </summary>
    public static string DefaultStrategyConfigurationForUnknownType
    {
        get { return _defaultStrategyConfigurationForUnknownType; }
    }
}
