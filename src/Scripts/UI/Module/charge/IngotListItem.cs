/*
 * Wraps a PayIngotItem as a drag-list cell. A click copies the tier's ingot and waresid into
 * PayWindow's static fields and requests the server flag, whose reply lets PayWindow.Pay start the
 * purchase.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class IngotListItem : DragListCell
	{
		private PayIngotItem item;
		public IngotListItem ()
		{
		}
		
		override protected void createChildren ()
		{
			onClick = new UIEventListener.VoidDelegate(OnItemClick);
			
			base.createChildren ();
		}
		
		private void init()
		{
			item = UICreate.create<PayIngotItem>(gameObject,0,0,0);
			item.name = "PayIngotItem";
			item.InitItem();
		}
		
		override protected void setData(object v)
		{
			init();
			
			item.SetData(v as PayAmountObject);
		}
		
		public override void clean ()
		{
			
		}
		
		private void OnItemClick(GameObject sender)
		{
			AudioUtil.playClickBtnSound();
			
			PayWindow.ingot  = item.amountObject.ingot;
			PayWindow.waresid = item.amountObject.waresid;
			AppFacade.getInstance ().SendNotification ("sGetServerFlag");
		}
	}
}
