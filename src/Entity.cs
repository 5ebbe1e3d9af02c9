namespace App.Rendering
{
	// Base of the dice board: its buttons (dqp), its effects (Effects) and the step (drd) of the phase (drf) it plays.
	public class Entity
	{
		public EffectList dqp = new EffectList();
		public EffectList Effects = new EffectList();
		public int drd;
		public int drf;

		public virtual void update()
		{
			UpdateStepQuaySo();
			for (int i = 0; i < Effects.Count(); i++)
			{
				ActorBase effect = (ActorBase)Effects.ItemAt(i);
				effect.update();
				if (effect.dxc)
				{
					Effects.RemoveAt(i);
					i--;
				}
			}
		}

		public virtual void updatePointer()
		{
		}

		public virtual void UpdateStepQuaySo()
		{
		}
	}
}
