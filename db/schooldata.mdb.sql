-- Textbook publishers per grade and subject.
create table subjlist (ano number, ayear text, subj text, chulpansa text, anum text);
