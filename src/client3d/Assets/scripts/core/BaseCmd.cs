/*
 * Holds an integer command type id, set in the constructor or through setTypeId and read back
 * through getTypeId.
 */
using AssemblyCSharp;
namespace AssemblyCSharp{
	class BaseCmd :ICmd{
		private int _type_id;
		public BaseCmd(int typeId)
		{
			setTypeId (typeId);
		}
		public void setTypeId(int id)
		{
			_type_id = id;
		}
		public int getTypeId()
		{
			return _type_id;
		}
	}
}
