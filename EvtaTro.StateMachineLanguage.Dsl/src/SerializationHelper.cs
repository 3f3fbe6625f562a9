/*
 * Reads and writes a state-machine model, and optionally its diagram, as indented XML, using
 * per-domain serializers looked up in a lazily built directory. Loading runs in a nested
 * serialization transaction inside the caller's transaction and attaches moniker resolvers to the
 * current serialization context. It falls back to a fresh model or diagram when a file is empty or
 * missing, then validates through a temporary observer that copies validation messages into the
 * shared SerializationResult. Saving serializes into memory first and overwrites files only when
 * no error was recorded. A sealed singleton subclass exposes the concrete helper.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Base class for the StateMachineLanguage model serialization helper classes. Implements basic serialization.
	/// <para>Override the CreateModelHelper and CreateDiagramHelper methods to return classes derived from StateMachine or StateMachineLanguageDiagram, respectively.</para>
	/// </summary>
	public abstract class StateMachineLanguageSerializationHelperBase
	{
		#region Fields
		/// <summary>
		/// Serializer directory cached by the Directory property; it stays null until first use and
		/// is then shared by every load and save on this instance.
		/// </summary>
		private DomainXmlSerializerDirectory directory;
		#endregion //Fields

		#region Constructors
		protected StateMachineLanguageSerializationHelperBase()
		{
		}
		#endregion //Constructors
		#region Model serialization
		/// <summary>
		/// Starts a fresh SerializationResult and loads into the store's default partition. The
		/// result is not returned, so this caller only learns whether a root came back.
		/// </summary>
		public virtual StateMachine LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null) throw new ArgumentNullException("store");
			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Same as the overload above, but the caller supplies the result object that collects
		/// errors and warnings and can inspect it afterwards.
		/// </summary>
		public virtual StateMachine LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null) throw new ArgumentNullException("store");
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// The root serializer only creates the instance, and the element's own serializer then
		/// reads the content. A root can be returned while serializationResult.Failed is set, for
		/// example when an XML error occurs after creation, so callers must check the result as
		/// well as the return value.
		/// </summary>
		public virtual StateMachine LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (partition == null) throw new ArgumentNullException("partition");
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			// The caller must already hold an open transaction; the serialization transaction
			// below is nested inside it, so the caller decides whether the loaded elements are
			// kept.
			if (!partition.Store.TransactionActive)
			{
				throw new InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			StateMachine root = null;
			// The serializer for the StateMachine class is used to recognise and create the root;
			// the created element may be of a derived class, so its own serializer is looked up
			// again before reading.
			DomainClassXmlSerializer rootClassSerializer = Directory.GetSerializer(StateMachine.DomainClassId);
			Debug.Assert(rootClassSerializer != null, "Cannot find serializer for StateMachine!");
			if (rootClassSerializer != null)
			{
				// A missing model file throws here rather than producing an empty model; only an
				// empty or very short file leads to CreateModelHelper.
				using (FileStream readStream = File.OpenRead(fileName))
				{
					// Passing true marks this as a serializing transaction for the modeling
					// framework.
					using (Transaction serializationTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from "+fileName, true))
					{
						// The context carries the directory, the full path taken from the opened
						// stream and the shared result, so every message raised while reading
						// lands in serializationResult.
						SerializationContext serializationContext = new SerializationContext(Directory, readStream.Name, serializationResult);
						// Resolvers are attached before any reading so that references written as
						// monikers can be resolved against elements already in the store.
						SetupMonikerResolver(serializationContext, partition.Store);
						// A file of five bytes or fewer is not parsed at all; root stays null and
						// the fallback below creates an empty model instead.
						if (readStream.Length>5)
						{
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							try
							{
								using (XmlReader reader = XmlReader.Create(readStream, readerSettings))
								{
									// Skips the declaration, comments and whitespace so the reader
									// sits on the root element that TryCreateInstance inspects.
									reader.MoveToContent();
									// Create an instance of the root class and deserialize on it								
									root = rootClassSerializer.TryCreateInstance(serializationContext, reader, partition) as StateMachine;
									// The content is read only when the root element was accepted
									// and no error has been logged so far.
									if (root != null && !serializationResult.Failed)
									{
										DomainClassXmlSerializer serializer = Directory.GetSerializer(root.GetDomainClass().Id);
										Debug.Assert(serializer != null, "Cannot find serializer for " + root.GetDomainClass().Name + "!");
										serializer.ReadRootElement(serializationContext, root, reader, schemaResolver);
									}
								}
							}
							catch (XmlException ex)
							{
								// Malformed XML is recorded as an error message instead of
								// escaping as an exception; the error also prevents the fallback
								// model from being created.
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
							}
						}
						// Fallback for an empty file or an unaccepted root element: a fresh model
						// is created, but only while nothing has failed; after a failure the
						// method returns null.
						if (root == null && !serializationResult.Failed)
						{
                            root = CreateModelHelper(partition);
						}
						// The commit also happens after errors were recorded, so a partially read
						// model stays in the store for the outer transaction to keep or roll back.
						if (serializationTransaction.IsActive)
							serializationTransaction.Commit();
					}
					// Validation runs after the nested transaction has committed and only on
					// success; the observer forwards each Load-category message into
					// serializationResult and detaches when the using block ends.
					if (!serializationResult.Failed && validationController != null)
					{
						using (SerializationValidationObserver validationObserver = new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			return root;
		}
		/// <summary>
		/// Defaults to UTF-8 and leaves out optional properties that hold their default value.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, StateMachine modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}
		public virtual void SaveModel(SerializationResult serializationResult, StateMachine modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// The XML is built in memory first, and the file is overwritten only if no error was
		/// recorded. If the result has already failed on entry, nothing is done.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, StateMachine modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (modelRoot == null) throw new ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			if (serializationResult.Failed) return;
			using (MemoryStream stream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && stream != null)
				{
					// FileMode.Create creates the file or truncates an existing one;
					// FileShare.None keeps other readers and writers out while it is written.
					using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
					{
						// The buffer already holds encoded bytes, so writing the byte array copies
						// them unchanged; the BinaryWriter's encoding would only affect string
						// writes, and none are made.
						writer.Write(stream.ToArray());
					}
				}
			}
		}
		/// <summary>
		/// Returns a stream holding the encoded XML, which the caller owns and must dispose.
		/// Callers must not pass a result that has already failed.
		/// </summary>
		protected virtual MemoryStream InternalSaveModel(SerializationResult serializationResult, StateMachine modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			Debug.Assert(serializationResult != null);
			Debug.Assert(modelRoot != null);
			Debug.Assert(!serializationResult.Failed);
			MemoryStream stream = new MemoryStream();
			DomainClassXmlSerializer serializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			Debug.Assert(serializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
			if (serializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				// When true, properties equal to their defaults are written too; otherwise they
				// are omitted from the output.
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = encoding;
				// Disposing the writers flushes all XML into the memory stream. The StreamWriter
				// also closes it, but MemoryStream.ToArray still works on a closed stream, which
				// the callers rely on.
				using (StreamWriter streamWriter = new StreamWriter(stream, encoding))
				using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
				{
					serializer.WriteRootElement(serializationContext, modelRoot, writer);
				}
			}
			return stream;
		}
		/// <summary>
		/// Returns a class deriving from StateMachine.
		/// </summary>
		/// <param name="modelPartition">The partition the fresh StateMachine should live in.</param>
		/// <returns>Instantiated model.</returns>
		protected internal virtual StateMachine CreateModelHelper(Partition modelPartition)
		{
			return new StateMachine(modelPartition);
		}
		#endregion //Model serialization

		#region Model and Diagram serialization
		/// <summary>
		/// Loads both files into the store's default partition with a result object the caller
		/// never sees.
		/// </summary>
		public virtual StateMachine LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}
		public virtual StateMachine LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null) throw new ArgumentNullException("store");
			// The model and the diagram share the default partition in this overload.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Deserialize a model and the corresponding diagram
		/// from the specified files.
		/// </summary>
		/// <param name="serializationResult">Accumulates error messages and the resulting serialization state.</param>
		/// <param name="modelPartition">modelPartition the model should live in.</param>
		/// <param name="diagramPartition">modelPartition the diagram should live in.</param>
		/// <param name="modelFileName">Path to file for the model.</param>
		/// <param name="schemaResolver">Schema resolver.</param>
		/// <param name="validationController">Validation controller for validating the model (includes both model and diagram) after load. If null, then validation is not performed after load is complete.</param>
		/// <param name="diagramFileName">Path to file for the diagram. If the file does not exist, then the model is loaded and a new empty diagram is created.</param>
		/// <returns>The deserialized model.</returns>
		public virtual StateMachine LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// Only the diagram path is checked here; the model path is checked by LoadModel.
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (modelPartition == null) throw new ArgumentNullException("modelPartition");
			if (diagramPartition == null) throw new ArgumentNullException("diagramPartition");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			// Only the diagram store's transaction is checked here; LoadModel performs the same
			// check for the model partition's store.
			if (!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// The model is loaded and validated first so the diagram can later be bound to its
			// root; a missing model file throws before any diagram work starts.
			StateMachine root = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);

			// When the model fails, the diagram is skipped entirely and the possibly partial or
			// null root is returned as it is.
			if (serializationResult.Failed)
			{
				return root;
			}

			StateMachineLanguageDiagram diagram = null;
			DomainClassXmlSerializer diagramClassSerializer = Directory.GetSerializer(StateMachineLanguageDiagram.DomainClassId);

			Debug.Assert(diagramClassSerializer != null, "Cannot find serializer for StateMachineLanguageDiagram");
			if (diagramClassSerializer != null)
			{
				// A missing diagram file is not an error. A new diagram is created for the loaded
				// root inside the caller's transaction, and no diagram validation runs on this
				// path.
				if (!File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, root);
				}
				else
				{
					using (FileStream readStream = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, readStream.Name, serializationResult);
						SetupMonikerResolver(serializationContext, diagramPartition.Store);
						using (Transaction serializationTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
						{
							// Uses the same five-byte threshold as the model: a tiny file falls
							// through to creating a new diagram.
							if (readStream.Length>5)
							{
								XmlReaderSettings readerSettings = new XmlReaderSettings();
								try
								{
									using (XmlReader reader = XmlReader.Create(readStream, readerSettings))
									{
										reader.MoveToContent();
										// Returns null when the root element is not a diagram of
										// the expected class, which again leads to a new diagram
										// below.
										diagram = diagramClassSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as StateMachineLanguageDiagram;

										if (diagram != null)
										{
											DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											Debug.Assert(serializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");
											serializer.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
								}
								// Unlike the model load, a failed diagram read is rolled back, so
								// no partial shapes remain, while the model loaded above is kept.
								if (serializationResult.Failed)
								{
									diagram = null;
									serializationTransaction.Rollback();
								}
							}
							// Reached with a null diagram for a short file or an unaccepted root
							// element; the new diagram is created inside this transaction. It is
							// not created after a failure.
							if (diagram == null && !serializationResult.Failed)
							{
								diagram = CreateDiagramHelper(diagramPartition, root);
							}
							// After a rollback the transaction is no longer active, so the commit
							// is skipped.
							if (serializationTransaction.IsActive)
								serializationTransaction.Commit();
						}
						// Validates the diagram partition. When it is the same partition as the
						// model's, the model elements are validated a second time.
						if (!serializationResult.Failed && validationController != null)
						{
							using (SerializationValidationObserver validationObserver = new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				// If the result has failed by this point, the diagram is not bound to the model,
				// and PostDeserialization is told that the load did not succeed.
				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						// The diagram is bound to the model root and post-processed before orphans
						// are searched, so the search sees the final shape tree.
						diagram.ModelElement = root;
						diagram.PostDeserialization(true);
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						diagram.PostDeserialization(false);
					}
				}
			}
			return root;
		}
		/// <summary>
		/// Override point for returning a derived diagram class. This implementation ignores
		/// modelRoot; the binding to the model happens in LoadModelAndDiagram.
		/// </summary>
		protected internal virtual StateMachineLanguageDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			return new StateMachineLanguageDiagram(diagramPartition);
		}		
		/// <summary>
		/// Defaults to UTF-8 and leaves out optional properties that hold their default value.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateMachine modelRoot, string modelFileName, StateMachineLanguageDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateMachine modelRoot, string modelFileName, StateMachineLanguageDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Both documents are built in memory before any file is touched. Neither file is written
		/// unless both serialized without error, so a failure never replaces only one of the pair
		/// on disk.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateMachine modelRoot, string modelFileName, StateMachineLanguageDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (string.IsNullOrEmpty(modelFileName)) throw new ArgumentNullException("modelFileName");
			if (diagram == null) throw new ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
			if (serializationResult.Failed) return;
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed)
				{
					using (MemoryStream diagramStream = new MemoryStream())
					{
						DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");
						if (serializer != null)
						{
							SerializationContext serializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
							serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
							XmlWriterSettings settings = new XmlWriterSettings();
							settings.Indent = true;
							settings.Encoding = encoding;
							using (StreamWriter streamWriter = new StreamWriter(diagramStream, encoding))
							using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
							{
								serializer.WriteRootElement(serializationContext, diagram, writer);
							}
						}
						// Checked again because writing the diagram may itself have recorded an
						// error.
						if (!serializationResult.Failed)
						{
							if (modelStream != null)
							{
								// Files are overwritten only at this point. The bytes are copied
								// raw, the same way as in SaveModel.
								using (FileStream fileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								using (BinaryWriter modelWriter = new BinaryWriter(fileStream, encoding))
								{
									modelWriter.Write(modelStream.ToArray());
								}
							}
							if (diagramStream != null)
							{
								using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								using (BinaryWriter diagramWriter = new BinaryWriter(fileStream, encoding))
								{
									diagramWriter.Write(diagramStream.ToArray());
								}
							}
						}
					}
				}
			}
		}
		#endregion //Model and Diagram serialization
		
		#region Support methods		
		/// <summary>
		/// DomainXmlSerializerDirectory for this domain.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Built on first access. It registers the core design-surface behavior and this
				// language's behavior, so serializers for both diagram classes and model classes
				// can be found by domain class id.
				if (directory == null)
				{
					DomainXmlSerializerDirectory localDirectory = new DomainXmlSerializerDirectory();
					// Configure the domain behavior serializer
					localDirectory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					// Configure the domain behavior serializer
					localDirectory.AddBehavior(StateMachineLanguageSerializationBehavior.Instance);
					// Assigned only after both behaviors have been added, so the cached field
					// never holds a half-configured directory.
					directory = localDirectory;
				}
				return directory;
			}
		}
		/// <summary>
		/// Returns the monikerResolver dictionary. Used to resolve monikers of elements from other domains.
		/// </summary>
		/// <param name="store">Store containing the model.</param>
		/// <returns>Maps domain names to IMonikerResolvers.</returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			// Keyed by domain model id, with one resolver for the core design surface and one for
			// this language. A new dictionary and new resolver objects are built on every call,
			// even if the store already has resolvers.
			Debug.Assert(store != null);
			if (store == null) throw new ArgumentNullException("store");
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			monikerResolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, Directory));
			monikerResolvers.Add(StateMachineLanguageDomainModel.DomainModelId, new StateMachineLanguageSerializationBehaviorMonikerResolver(store, Directory));
			return monikerResolvers;
		}
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(store != null);
			if (store == null) throw new ArgumentNullException("store");
			// A resolver already registered in the store for a domain is reused; only missing ones
			// are added, so repeated loads do not register a second resolver for the same domain.
			foreach (KeyValuePair<Guid,IMonikerResolver> monikerResolver in GetMonikerResolvers(store))
			{
				IMonikerResolver resolver = store.FindMonikerResolver(monikerResolver.Key);
				if (resolver == null)
				{
					resolver = monikerResolver.Value;
					store.AddMonikerResolver(monikerResolver.Key, resolver);
				}
				// Resolvers of the SimpleMonikerResolver kind are pointed at the current context,
				// so the most recent load wins; during LoadModelAndDiagram the diagram's context
				// replaces the model's.
				Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleMonikerResolver = resolver as Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if(simpleMonikerResolver != null)
				{
					// This can be called multiple times the SerializationContext is the last one set
					// All that matters is that the SimpleMonikerResolver's SerializationContext is not null.
					simpleMonikerResolver.SerializationContext = serializationContext;
				}
			}
		}
		/// <summary>
		/// Used on load to check for subordinate shapes that are orphaned due to not having the parent shape whose ModelElement contains them.
		/// </summary>
		/// <param name="diagram">Root Diagram to start checking at.</param>
		/// <param name="serializationResult">Load serialization result to add warnings to.</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			// Shapes are gathered in a first pass and handled afterwards, so OnOrphaned never runs
			// while IterateShapes is still walking the diagram.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach(ShapeElement o in orphanedShapes)
			{
				// Stops at the first failure, so once an orphan reports an error the remaining
				// orphans are not notified.
				if(serializationResult.Failed)
					break;
				o.OnOrphaned(serializationResult);
			}
		}

		#endregion //Support methods
			#region SerializationValidationObserver nested class
		/// <summary>
		/// Lives only for a single Validate call in a using block. It attaches to the controller in
		/// its constructor and detaches in Dispose, so messages from unrelated validations are not
		/// copied into the result.
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			#region Fields
			private SerializationResult serializationResult;
			private ValidationController validationController;
			#endregion //Fields

			#region Constructor and destructor
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				Debug.Assert(serializationResult != null);
				Debug.Assert(validationController != null);
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				this.validationController.AddObserver(this);
			}
			/// <summary>
			/// Reached only when Dispose was never called; it cannot safely touch the controller,
			/// so Dispose(false) only drops the result reference.
			/// </summary>
			~SerializationValidationObserver()
			{
				Dispose(false);
			}
			#endregion //Constructor and destructor

			#region Overrides
			/// <summary>
			/// Copies each validation message into the serialization result before the base class
			/// handles it, so load-time validation problems appear alongside parse errors.
			/// </summary>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				Debug.Assert(addedMessage != null);
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}
			#endregion //Overrides

			#region IDisposable Members
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			/// <summary>
			/// Only the disposing path detaches from the controller; both paths drop the result so
			/// no further messages are copied.
			/// </summary>
			private void Dispose(bool disposing)
			{
				Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				serializationResult = null;
			}
			#endregion //IDisposable Members
		}
			#endregion SerializationValidationObserver nested class
		#region OrphanedShapeIterator nested class
		/// <summary>
		/// Used on load to check for subordinate shapes that are orphaned
		/// due to not having the parent shape whose ModelElement contains them.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			/// <summary>
			/// List owned by CheckForOrphanedShapes; this iterator only appends to it.
			/// </summary>
			private List<ShapeElement> orphanedShapes;
			private Diagram diagram;
			/// <summary>
			/// Creates a new OrphanedShapeIterator.
			/// </summary>
			/// <param name="orphanedShapes">List of shapes to add orphaned child shapes to.</param>
			/// <param name="diagram">Diagram that is visible to look for orphans.</param>
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				Debug.Assert(!(orphanedShapes == null));
				Debug.Assert(diagram != null);
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}
			/// <summary>
			/// Iterator implementation that adds orphaned shapes to the list
			/// supplied in the constructor.
			/// </summary>
			/// <param name="shape">Shape to check.</param>
			public void OnShape(ShapeElement shape)
			{
				// Whether a shape is orphaned is decided by the diagram rather than by the shape
				// itself.
				if(diagram.IsOrphaned(shape))
					orphanedShapes.Add(shape);
			}
		}
		#endregion // OrphanedShapeIterator nested class
	}

	/// <summary>
	/// Singleton serialization helper for the StateMachineLanguage model.
	/// </summary>
	public sealed class StateMachineLanguageSerializationHelper : StateMachineLanguageSerializationHelperBase
	{
		#region Singleton
		/// <summary>
		/// Created lazily on first access to Instance; the private constructor makes that property
		/// the only way to obtain one.
		/// </summary>
		private static StateMachineLanguageSerializationHelper instance;

		private StateMachineLanguageSerializationHelper()
		{
		}

		/// <summary>
		/// Gets the single instance of the helper.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static StateMachineLanguageSerializationHelper Instance
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (instance == null)
					instance = new StateMachineLanguageSerializationHelper();
				return instance;
			}
		}
		#endregion //Singleton
	}
}
