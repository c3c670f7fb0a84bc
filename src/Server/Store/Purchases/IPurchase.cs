/*
 * One store offer: identifiers, window, price, name, description and contents, plus the buy flow
 * of CanBuy, Buy and Apply. Price is the only settable member. Implementing both IComparable forms
 * lets lists of purchases be sorted with the default comparer.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Server.Store.Purchases
{
    public interface IPurchase : IComparable, IComparable<IPurchase>
    {
        /// <summary>
        /// Используется для добавления на сервер
        /// </summary>
        string ItemId { get; }
        string Sku { get; }
        PurchaseWindowEnum Window { get; }
        IItemPrice Price { get; set; }
        PurchaseSpecificTypeEnum SpecificType { get; }
        string Name { get; }
        string Description { get; }
        IPurchaseContent[] Content { get; }
        /// <summary>
        /// Истина при достаточности ресурсов
        /// </summary>
        /// <returns></returns>
        bool CanBuy();
        /// <summary>
        /// Выполнить покупку 
        /// </summary>
        /// <param name="onPaymentPassedSuccesfully">Обработчик подтверждения наличия ресурсов для покупки</param>
        void Buy(Func<bool> onPaymentPassedSuccesfully);
        /// <summary>
        /// Применить покупку в отдельности
        /// </summary>
        void Apply();
    }
}
