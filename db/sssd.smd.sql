-- Saved sign-in of the school schedule (019).
create table auto (sno number, userr text, amh text, jiyuk text, hak text, usersno text, haksno text);
