-- Schools and users of the school-schedule sign-in (019).
create table hak (ano integer primary key, jiyuk text, ahak text, haksno text);
create table usd (jiyuk text, ahak text, aname text, ayear text, aban text, amho text, sp2 text);
