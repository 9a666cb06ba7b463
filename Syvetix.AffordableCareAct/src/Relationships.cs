namespace Syvetix.AffordableCareAct
{
    public enum Relationships
    {
        None=0, //special case - 0's do not have relationshipid's. 
        Spouse=1,
        Child=2,
        Parent=3,
        Sibling=4,
        Guardian=5,
        Other=6,
        Self=7,
    }
}
