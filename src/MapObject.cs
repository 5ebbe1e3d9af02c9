namespace App.Rendering
{
	// A fixed object on the map (vehicle, NPC) that the player can talk to.
	public class MapObject : Avatar
	{
		public MapObject(int id, sbyte type, string name, int x, int y) : base(id, type, name, x, y)
		{
		}

		// Talk: asks the server for this object's talk.
		public void upx()
		{
			PacketWriter.Instance().Talk(Facing);
		}

		// Menu: asks the server for this object's menu.
		public void upy()
		{
			PacketWriter.Instance().OpenMenu(Facing);
		}

		public virtual void updateMapTrain()
		{
		}
	}
}
