/*
 * Base behaviour for faction tab panels. On Start it calls the overridable createChildren, which
 * resets the local scale to one. Every ITabbed hook is an empty or default virtual method for
 * subclasses to override.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class FactionBasePanel : MonoBehaviour, ITabbed
    {

        void Start()
        {
            this.createChildren();
        }
        protected virtual void createChildren()
        {
            gameObject.transform.localScale = Vector3.one;

        }
        public bool isInitOver = false;
        public virtual void init()
        {
        }
        public virtual void dispose()
        {
        }
        
        /// <summary>
        /// By default the panel reports itself as already created.
        /// </summary>
        public virtual bool isCreated()
        {
            return true;
        }
        public virtual string getTitle()
        {
            return "";
        }
        public virtual string getEnglishTitle()
        {
            return "";
        }
		public virtual void clean(){

		}

		
    }
}
