	/// <summary>
	/// Plain data for one pet's growth state, passed to PetGrowUpItem.setData and PetTitle.setData.
	/// </summary>
	public class PetGrowUpVO
	{
		public string petName;
		public long petID;
		public int petTypeID;
		public int growth_level;
		public int growth_value;
		public int index;
		public int success_flag;
		public int change_value;
		public int upgrade_flag;
		public PetGrowUpVO()
		{
		}
	}
