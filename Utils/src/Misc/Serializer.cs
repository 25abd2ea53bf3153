using System;
using System.IO;
using System.Windows;
using Utils.Misc;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;

namespace Utils.Misc
{
	/// <summary>
	/// Cette classe serializes et deserializes des objets
	/// </summary>
	[Serializable]
	public class Serializer
	{

		/// <summary>
		/// La chemin où l'objet serialisé sera enregistré
		/// </summary>
		protected string vPath = ApplicationPath.CommandPath + @"\" + DateTime.Now.Ticks + ".srz";
		
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public Serializer()
		{}

		/// <summary>
		/// Constructeur par défaut avec paramètres
		/// </summary>
		/// <param name="_Path">La chemin ou sera enregistré l'objet serialisé.</param>
		public Serializer(string _Path)
		{
			this.vPath = _Path;
		}
		
		/// <summary>
		/// Serailise un objet
		/// </summary>
		/// <param name="_ToSerialize">L'objet à sérializer</param>
		/// <param name="_FilePath">La chemin où sera enregistré l'objet sérializé.</param>
		public static void Serialize(object _ToSerialize,string _FilePath)
		{
			try
			{
				BinaryFormatter bform = new BinaryFormatter();
				using (FileStream fs = new FileStream(_FilePath,FileMode.Create,FileAccess.Write))
				{
					bform.Serialize(fs,_ToSerialize);
				}
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
				throw;
			}
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
		}

        /// <summary>
        /// Serailise un objet
        /// </summary>
        /// <param name="_ToSerialize">L'objet à sérializer</param>
        public void Serialize(object _ToSerialize)
        {
            try
            {
                Serializer.Serialize(_ToSerialize, this.vPath);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
        }

		/// <summary>
		/// Deserialise un objet
		/// </summary>
		/// <param name="_FilePath">La chemin où est enregistré l'objet sérialisé</param>
		/// <returns>L'objet deserialisé</returns>
		public static object Deserialize(string _FilePath)
		{
			try
			{
				BinaryFormatter bform = new BinaryFormatter();
				using (FileStream fs = new FileStream(_FilePath,FileMode.Open,FileAccess.Read))
				{
					return bform.Deserialize(fs);
				}
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
				throw;
			}
			catch(FileNotFoundException)
			{
				throw;
			}
			catch(ArgumentNullException)
			{
				throw;
			}
			catch(ArgumentException)
			{
				throw;
			}
		}

        /// <summary>
        /// Deserialise un objet
        /// </summary>
        /// <returns>L'objet deserialisé</returns>
        public object Deserialize()
        {
            try
            {
                return Serializer.Deserialize(this.vPath);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
        }
	}
}
