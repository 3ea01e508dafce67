/*
 * Base for the resource classes, adding text, sequence and role fields that subclasses read and
 * write directly. Its overrides map Id onto role, NamespaceUri onto text and Line onto sequence.
 */
using System;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao.LinkbaseResources
{
	[global::System.Serializable]
	[global::IKVM.Attributes.SourceFile(null)]
	public class LinkResource : ConceptRef
	{
		protected internal string text;

		protected internal int sequence;

		protected internal string role;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinkResource()
		{
		}

		/// <summary>
		/// Id is stored in role, so in a plain LinkResource, setting the id also changes role.
		/// Every subclass in these files overrides Id with its own field instead.
		/// </summary>
		public override string Id()
		{
			return role;
		}

		public override void Id(string str)
		{
			role = str;
		}

		public override string NamespaceUri()
		{
			return text;
		}

		public override void NamespaceUri(string str)
		{
			text = str;
		}

		/// <summary>
		/// Line is backed by sequence, the field each subclass's SetSequence writes, so both names
		/// read and write one value.
		/// </summary>
		public override int Line()
		{
			return sequence;
		}

		public override void Line(int number)
		{
			sequence = number;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected LinkResource(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}
	}
}
