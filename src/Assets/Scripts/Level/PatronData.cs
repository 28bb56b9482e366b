/*
 * Immutable patron description with a name, avatar id and patron type, plus candidate
 * relationships kept in the order they are added. The first relationship belongs to the first
 * candidate and the second to the second candidate. Convert maps the text "Funds", "Influence" or
 * "Popularity" to a PatronType.
 */
using System.Collections.Generic;
using Common;

namespace Game {
public class PatronData  {

   private const string FUNDS  = "Funds";
   private const string INFLUENCE   = "Influence";
   private const string POPULARITY  = "Popularity";

   private readonly string name;
   private readonly string avatarId;
   private readonly PatronType patronType;
   private readonly List<RelationshipData> relationships;

   public PatronData(string name, string avatarId, PatronType patronType)
   {
      this.name = name;
      this.avatarId = avatarId;
      this.patronType = patronType;

      this.relationships = new List<RelationshipData>();
   }

   public string Name
   {
      get {return name;}
   }

   public string AvatarId
   {
      get {return avatarId;}
   }

   public PatronType Type
   {
      get {return patronType;}
   }

   public void AddRelationship(int value)
   {
      // Order of calls matters: the first value added becomes the first candidate's relationship
      // and the second becomes the second candidate's.
      RelationshipData relationshipData = new RelationshipData(value);
      this.relationships.Add(relationshipData);
   }

   /// <summary>
   /// Get the FSM-candidate relationship (candidate to this patron).
   /// </summary>
   /// <value>The first candidate relationship.</value>
   public RelationshipData FirstCandidateRelationship
   {
      get {
         // Returns null until at least one relationship has been added.
         if (this.relationships.Count >= 1) {
            return this.relationships[0];
         }

         return null;
      }
   }

   /// <summary>
   /// Get the SEC-candidate relationship (candidate to this patron).
   /// </summary>
   /// <value>The second candidate relationship.</value>
   public RelationshipData SecondCandidateRelationship
   {
      get {
         // Returns null until at least two relationships have been added.
         if (this.relationships.Count >= 2) {
            return this.relationships[1];
         }

         return null;
      }
   }

   public static PatronType Convert(string text)
   {
      switch (text) {
      case FUNDS:
         return PatronType.Funds;
      case INFLUENCE:
         return PatronType.Influence;
      case POPULARITY:
         return PatronType.Popularity;
      // Unknown text fails the assertion and falls back to Funds.
      default:
         Assertion.Assert(false, "Can't convert to PatronType: " + text);
         return PatronType.Funds;
      }
   }
}
}
