using App.Rendering;

// A skill being cast by an avatar on its targets.
public class Emitter
{
	public Buff Skill;
	public Avatar Caster;
	public EffectList Targets;
	public bool Local;

	public Emitter(Buff skill, Avatar caster, EffectList targets, bool local)
	{
		Skill = skill;
		Caster = caster;
		Targets = targets;
		Local = local;
	}
}
