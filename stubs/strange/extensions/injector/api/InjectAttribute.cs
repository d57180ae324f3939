// Stand-in for StrangeIoC's [Inject] attribute (global namespace): [Inject] by type, [Inject(name)] by a named binding.
using System;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
	public object name;

	public InjectAttribute() {}
	public InjectAttribute(object name) { this.name = name; }
}
