-- Specialist (전담) assignments.
create table jundam (jyear text, jsubj text, jban text, hakgi1 text, hakgi2 text);
