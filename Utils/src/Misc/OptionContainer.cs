using System;
using Utils.Misc;
using System.IO;

namespace Utils.Misc
{
	/// <summary>
	/// Cette classe implemente un fichier d'options.
	/// </summary>
	[Serializable]
	public class OptionContainer: Serializer
	{
		/// <summary>
		/// Le conteneur des options
		/// </summary>
		private object vOptions;
		/// <summary>
		/// Permet de savoir si les options ont été modifiées
		/// </summary>
		private bool vAffected = false;
		/// <summary>
		/// Variable referençant cette instance
		/// </summary>
		static private OptionContainer refOptions;

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		protected OptionContainer(): base(ApplicationPath.CommandPath+@"\Options.srz")
		{}

		/// <summary>
		/// Fournit l'accès à cette instance
		/// </summary>
		static public OptionContainer Instance
		{
			get
			{
				if(refOptions == null)
				{
					try
					{
						refOptions = (OptionContainer)Serializer.Deserialize(ApplicationPath.CommandPath + @"\Options.srz");
					}
					catch (System.IO.FileNotFoundException)
					{
						refOptions = new OptionContainer();
					}
				}
				return refOptions;
			}
		}

		/// <summary>
		/// Destructeur
		/// </summary>
		~OptionContainer()
		{
			this.Serialize(this);
		}

		/// <summary>
		/// Configure ou retourne les options
		/// </summary>
		public object Options
		{
			set
			{
				vAffected = true;
				this.vOptions = value;
				// Saved on every change, since the finalizer may never run.
				this.Serialize(this);
			}
			get
			{
				return this.vOptions;
			}
		}

		/// <summary>
		/// Retourne si oui ou non les options ont été modifiées
		/// </summary>
		public bool Affected
		{
			get
			{
				return this.vAffected;
			}
		}
	}
}
