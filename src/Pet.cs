using App.Rendering;

// A pet on the map: a type 10 actor found by its owner's code (FindBoatByCode), with its id, image and level.
public class Pet : Avatar
{
	public short IconId;

	public Pet(short id, short ownerCode, short iconId, sbyte level) : base(id, 10, null, 0, 0)
	{
		TypeCode = ownerCode;
		setDataPet(id, iconId, level);
	}

	public override void setDataPet(short ID, short idImage, sbyte type)
	{
		Facing = ID;
		IconId = idImage;
		Level = type;
	}
}
