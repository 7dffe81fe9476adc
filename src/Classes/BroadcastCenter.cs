using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceManager.Classes
{
/// <summary>
/// BC. Publish news.
/// </summary>
    public class BroadcastCenter :  ISubject
    {
        // =================================================================
        // The collection contains all customers
        // =================================================================
        private List<IObserver> lstObservers;

        public BroadcastCenter()
        {
            lstObservers = new List<IObserver>();
        }

        /// <summary>
        /// BC register new customer process
        /// </summary>
        /// <param name="pObserver"></param>
        public void RegisterObserver(IObserver pObserver)
        {
            lstObservers.Add(pObserver);
        }

        /// <summary>
        /// BC remove customer process
        /// </summary>
        /// <param name="pObserver"></param>
        public void RemoveObserver(IObserver pObserver)
        {
            // Remove drops only the first occurrence, so a duplicate registration still receives
            // notices.
            if ( lstObservers.IndexOf(  pObserver ) >= 0 )
            {
                lstObservers.Remove(pObserver);
            }
        }

        /// <summary>
        /// Notify customer process
        /// </summary>
        /// <param name="pContent"></param>
        public void notifyObservers(string pContent)
        {
            // An observer that subscribes or unsubscribes during Update changes the list and makes
            // this loop throw.
            foreach (IObserver observer in lstObservers)
            {
                observer.Update(pContent);
            }
        }

        /// <summary>
        /// Push mode, register the customer to BC
        /// </summary>
        /// <param name="pCustomer"></param>
        public void SubscribeNotification(IObserver pCustomer)
        {
            RegisterObserver(pCustomer);
        }

        /// <summary>
        /// Push mode, remove the customer process
        /// </summary>
        /// <param name="pCustomer"></param>
        public void UnsubscribeNotification(IObserver pCustomer)
        {
            RemoveObserver(pCustomer);
        }

        /// <summary>
        /// Push mode,  notify the customer to do something
        /// </summary>
        /// <param name="pContent"></param>
        public void SendNotification(String pContent)
        {
            notifyObservers(pContent);
        }
    }
}
